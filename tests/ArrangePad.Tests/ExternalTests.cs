using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormErrorMsgOfExternalToolClassLibrary;
using JtmClassLibrary;
using LicenseKeyClassLibrary;
using MidiOutClassLibrary;
using Xunit;

namespace ArrangePad.Tests
{
    // ライセンス、アップデートの確認、外部ツール (楽譜の表示)
    public class ExternalTests
    {
        // 次に開くモーダル ダイアログが表示されたら、act を行う
        static void WhenDialogShown(Action<Form> act)
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                Application.Idle -= idle;
                act(form);
            };
            Application.Idle += idle;
        }

        static T Find<T>(Form form, string strName) where T : Control
        {
            return (T)form.Controls.Find(strName, true).Single();
        }

        [Fact]
        public void EveryKeyIsRefusedAndTheProgramStaysFree()
        {
            var licenseKey = new LicenseKey();
            Assert.False(licenseKey.Activate());
            Assert.True(licenseKey.IsFreeVersion);
            Assert.False(licenseKey.Activate("ABCD-EFGH-IJKL-MNOP"));
            Assert.True(licenseKey.IsFreeVersion);
            Assert.False(licenseKey.IsProductVersion);
        }

        [Theory]
        [InlineData("m_RadioButtonInstallMuseScore", FormErrorMsgOfExternalToolResult.InstallMuseScore)]
        [InlineData("m_RadioButtonSetExternalTool", FormErrorMsgOfExternalToolResult.SetExternalTool)]
        public void MissingScoreViewerOffersToSetOneOrInstallMuseScore(string strChoice, FormErrorMsgOfExternalToolResult expected)
        {
            bool fDispByMuseScoreEnabled = true;
            string strMsg = null;
            WhenDialogShown(form =>
            {
                fDispByMuseScoreEnabled = Find<RadioButton>(form, "m_RadioButtonDispScoreByMuseScore").Enabled;
                strMsg = Find<Label>(form, "m_LabelErrorMsgOfExternalTool").Text;
                Find<RadioButton>(form, strChoice).Checked = true;
                Find<Button>(form, "m_OkButton").PerformClick();
            });
            using (var form = new FormErrorMsgOfExternalTool())
            {
                Assert.Equal(expected, form.ShowDialog(null, "楽譜を表示するための外部ツールが設定されていません。"));
            }
            Assert.False(fDispByMuseScoreEnabled);
            Assert.Equal("楽譜を表示するための外部ツールが設定されていません。", strMsg);
        }

        // J-Total Music のコード譜ページ (WebBrowser の文書から読んだ内容)
        class JtmPage : Jtm
        {
            public JtmPage(string strBodyText)
            {
                m_strDocumentTitle = "桜の歌（山田太郎）";
                m_strSongTitle = "桜の歌";
                m_strArtistName = "山田太郎";
                m_strBodyText = strBodyText;
            }
        }

        [Fact]
        public void ChordSheetPageBecomesArrangePadText()
        {
            var page = new JtmPage(string.Join("\r\n", "桜の歌", "歌：山田太郎", "Original Key：C", "",
                "C   G   Am   F", "春の 風が ふいて", "Dm7  G7  (N.C.)", "", "", "", "", "", "", "", "", "(C)山田太郎"));
            Assert.True(page.IsChordSheet);
            var strLines = page.GetText(480, true, 120, true, GmProgram.AcousticGrandPiano).Split('\n').Select(l => l.TrimEnd('\r'));
            Assert.Equal(new[] { "//桜の歌", "//Original Key：C", "Tempo = 120 //テンポを BPM = 120 に設定します。", "ChordTrack",
                "Tone = 1 //音色を Acoustic Grand Piano に設定します。", "C 480 G 480 Am 480 F 480 ", "//春の 風が ふいて", "Dm7 480 G7 480 NC 480 " },
                strLines.Where(l => l.Length > 0));
            Assert.False(new JtmPage("ほかのページ").IsChordSheet);
        }
    }
}
