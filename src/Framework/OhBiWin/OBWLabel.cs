/*
 * Defines label layout and styling options: vertical alignment, text effect, overflow handling and
 * horizontal text alignment.
 */
using UnityEngine;

namespace Framework.OhBiWin
{
	public enum OBWLabelVerticalAlign
	{
		Center = 0,
		Top = 1,
		Bottom = 2
	}

	public enum OBWLabelEffect
	{
		None,
		Outline,
		Shadow
	}

	public enum OBWLabelOverflow
	{
		ShrinkContent,
		ResizeFreely,
		ResizeHeight,
		ClampContent
	}

	public enum OBWTextAlignment
	{
		Left,
		Center,
		Right
	}
}
