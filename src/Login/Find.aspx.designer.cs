namespace raltarex.Login {
    
    
    /// <summary>
    ///Find 的部分类。
    /// </summary>
    public partial class Find {
        
        /// <summary>
        /// Tb_Username 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Tb_Username;
        
        /// <summary>
        /// Tb_Email 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox Tb_Email;
    }
}
