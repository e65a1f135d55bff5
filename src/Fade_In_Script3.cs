/// <summary>
/// The fade-in of wave 3, which PlayerCtrl enables when that wave begins.
/// </summary>
public class Fade_In_Script3 : Fade_In_Script1
{
}
