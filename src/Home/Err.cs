namespace raltarex.Home
{
    /// <summary>
    /// 错误编号，对应 /Err/ErrMsg.aspx?Errid=
    /// </summary>
    public enum Err
    {
        NULLERR = 3
    }
}
