namespace SongListViewClassLibrary {
    // 曲リストから開くオプションウインドウのタブページ番号
    public class SongListViewForm {
        // オプションウインドウの「外部ツール」タブページ ( 「移調」タブページは取り除かれているので 4 番目 )
        public const int Option = 4;
    }
}
