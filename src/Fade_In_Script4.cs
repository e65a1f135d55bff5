/// <summary>
/// The fade-in of wave 4, which PlayerCtrl enables when that wave begins.
/// </summary>
public class Fade_In_Script4 : Fade_In_Script1
{
}
