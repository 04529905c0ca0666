/*
 * Drop-down list of accompaniment styles. Each entry pairs a Japanese display label with an
 * AccompChordItem instance stored as the entry's Tag, and the property returns the Tag of the
 * current selection. The constructor fills the list once and selects the third entry.
 */
using System.Windows.Forms;

namespace ArrangeStyleComboBoxClassLibrary {
    public class ArrangeStyleComboBox : ComboBox {
        public ArrangeStyleComboBox() : base() {
            // DropDownList lets users only pick listed entries, never type text with no ItemObject
            // behind it.
            DropDownStyle = ComboBoxStyle.DropDownList;

            // Each style object is built here, once per control.
            Items.Add(new ItemObjectClassLibrary.ItemObject("コードのみ", new AccompClassLibrary.AccompChordItemChordOnly()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("アルペジオ1", new AccompClassLibrary.AccompChordItemNarrowArpeggio()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("アルペジオ2", new AccompClassLibrary.AccompChordItemWideArpeggio()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("アルペジオ3(三連符)", new AccompClassLibrary.AccompChordItemTripletArpeggio1()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("アルペジオ4(三連符)", new AccompClassLibrary.AccompChordItemTripletArpeggio2()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("バラード1", new AccompClassLibrary.AccompChordItemBallad1()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("バラード2", new AccompClassLibrary.AccompChordItemBallad2()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("バラード3", new AccompClassLibrary.AccompChordItemBallad3()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("ポップス", new AccompClassLibrary.AccompChordItemPops()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("4ビートジャズ", new AccompClassLibrary.AccompChordItem4BeatJazz()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("8ビート1", new AccompClassLibrary.AccompChordItem8Beat1()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("8ビート2", new AccompClassLibrary.AccompChordItem8Beat2()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("8ビートポップス", new AccompClassLibrary.AccompChordItem8BeatPops1()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("16ビートスロー", new AccompClassLibrary.AccompChordItem16BeatSlow()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("16ビートポップス1", new AccompClassLibrary.AccompChordItem16BeatPops1()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("16ビートポップス2", new AccompClassLibrary.AccompChordItem16BeatPops2()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("16ビートシャッフル", new AccompClassLibrary.AccompChordItem16BeatShuffle()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("R&B", new AccompClassLibrary.AccompChordItemRandB()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("ブルース", new AccompClassLibrary.AccompChordItemBlues()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("ラテンポップ", new AccompClassLibrary.AccompChordItemLatinPop()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("ラテンサルサ", new AccompClassLibrary.AccompChordItemLatinSalsa()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("ボサノバ", new AccompClassLibrary.AccompChordItemBossaNova()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("シャッフル", new AccompClassLibrary.AccompChordItemShuffle()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("16シャッフル", new AccompClassLibrary.AccompChordItem16Shuffle()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("ハードロック", new AccompClassLibrary.AccompChordItemHardRock()));
            Items.Add(new ItemObjectClassLibrary.ItemObject("演歌", new AccompClassLibrary.AccompChordItemEnka()));

            // Index 2 selects the second arpeggio entry, so adding items above it shifts the
            // default.
            SelectedIndex= 2;
        }
        /// <summary>
        /// 選択から伴奏アイテムを作成して、返却する。
        /// </summary>
        public AccompClassLibrary.AccompChordItem AccompChordItemCreator {
            get {
                // The casts throw if the selected item is not an ItemObject or its Tag is not an
                // AccompChordItem. With no selection the cast yields null and reading Tag throws.
                return (AccompClassLibrary.AccompChordItem)((ItemObjectClassLibrary.ItemObject)SelectedItem).Tag;
            }
        }
    }
}
