/*
 * Shifts this object by offset once at start, depending on the main camera's aspect ratio.
 */
using UnityEngine;

public class AspectMoveController : MonoBehaviour
{
	public bool ipadWide;
	public bool iphoneWide;
	public Vector3 offset;

	private void Start()
	{
		if (this.iphoneWide && UnityEngine.Camera.main.aspect >= 1.7)
		{
			base.transform.position += this.offset;
		}
		// The two aspect ranges never overlap, so offset is added at most once.
		if (this.ipadWide && UnityEngine.Camera.main.aspect < 1.5)
		{
			base.transform.position += this.offset;
		}
	}
}
