/*
 * Defines edge anchors as combinable bit flags and nine grid anchor points.
 */
using System;
using UnityEngine;

namespace Framework.OhBiWin
{
	[Flags]
	public enum AnchorBitfield
	{
		None   = 0,
		Right  = 1 << 0,
		Left   = 1 << 1,
		Top    = 1 << 2,
		Bottom = 1 << 3,
	}

	[Flags]
	public enum OBWAnchorPoint
	{
		/// <summary>
		/// Numbered row by row from top-left, so value = row * 3 + column; Center is 1 * 3 + 1 = 4.
		/// </summary>
		TopLeft     = 0,
		Top         = 1,
		TopRight    = 2,
		Left        = 3,
		Center      = 4,
		Right       = 5,
		BottomLeft  = 6,
		Bottom      = 7,
		BottomRight = 8
	}
}
