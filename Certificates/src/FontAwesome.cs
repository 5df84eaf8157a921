namespace Certificates
{
    /// <summary>
    /// Glyphs of the Font Awesome fonts the app ships (see FontAwesomePro* in App.xaml).
    /// </summary>
    public static class FontAwesome
    {
        public static class Solid
        {
            public const char FaStar = '\uf005';
        }
    }
}
