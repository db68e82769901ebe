namespace Bar
{
    /// <summary>Full on-screen keyboard for order notes: the till's text keyboard, typed text in str2ret.</summary>
    public class VirtualKeyboardFull : DormeTro.VirtualKeyboard
    {
        public VirtualKeyboardFull() : base("Observatii") { }
    }
}
