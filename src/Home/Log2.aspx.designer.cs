namespace raltarex.Home {
    
    
    /// <summary>
    /// Log2 类。
    /// </summary>
    public partial class Log2 {
        
        /// <summary>
        /// Homeleft1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::raltarex.Home.Homeleft Homeleft1;
        
        /// <summary>
        /// RepeaterLoglist 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Repeater RepeaterLoglist;
        
        /// <summary>
        /// Pager1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::AspNetAjaxPager.AjaxPager Pager1;
    }
}
