/// <summary>
/// The fade-in of wave 2, which PlayerCtrl enables when that wave begins.
/// </summary>
public class Fade_In_Script2 : Fade_In_Script1
{
}
