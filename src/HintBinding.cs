/*
 * Serializable pairing of hint text with a HintIcon value.
 */
using System;

[Serializable]
public struct HintBinding
{
	public string text;
	public HintIcon icon;
}
