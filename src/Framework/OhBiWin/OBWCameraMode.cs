/*
 * Names the two camera projection modes: perspective and orthographic.
 */
using UnityEngine;

namespace Framework.OhBiWin
{
	public enum OBWCameraMode
	{
		Perspective,
		Ortographic
	}
}
