/// <summary>
/// Anything that exposes a readable and writable frame time.
/// </summary>
public interface IFrameRecord
{
	float FrameTime { get; set; }
}
