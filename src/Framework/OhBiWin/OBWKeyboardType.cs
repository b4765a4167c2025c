/*
 * Lists the on-screen keyboard layouts that a text input can request.
 */
namespace Framework.OhBiWin
{
	public enum OBWKeyboardType
	{
		Default,
		AsciiCapable,
		NumberAndPonctuation,
		Url,
		NumberPad,
		PhonePad,
		NamePhonePad,
		Email
	}
}
