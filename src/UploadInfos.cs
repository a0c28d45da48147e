/// <summary>
/// Property bag for an upload's readiness flag, total and uploaded lengths, and file name.
/// </summary>
public class UploadInfos
{
    public bool IsReady { get; set; }

    public int ContentLength { get; set; }

    public int UploadedLength { get; set; }

    public string FileName { get; set; }
}
