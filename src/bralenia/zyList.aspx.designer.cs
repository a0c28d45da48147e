namespace raltarex.bralenia {
    
    
    /// <summary>
    ///ListInfo 的部分类。
    /// </summary>
    public partial class ListInfo {
    }
}
