using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FormErrorMsgOfExternalToolClassLibrary;
using LicenseKeyClassLibrary;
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
    }
}
