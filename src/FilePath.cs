/// <summary>
/// A local file entry (the type only; nothing fills it yet).
/// </summary>
public class FilePath
{
}
