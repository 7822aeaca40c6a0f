/*
 * Callback that receives the sender and the clicked character.
 */
namespace TorsaRen.Extend.ControlEx
{
    public delegate void dlgPhoneDialerClick(object sender, char value);
}
