/*
 * Builds one selectable option row: a glyph label that acts as the mark, in the first auto-width
 * column of a one-row grid, and a caption label in the second column. SetChecked swaps the mark
 * between two fixed glyph codes, and SetTextColor recolours mark and caption together. A new row
 * starts in black with the same glyph that SetChecked(false) shows. Both labels are public fields,
 * so a container can read the caption text.
 */
using Xamarin.Forms;

namespace Certificates.ViewComponents
{
    public class RadioButton : StackLayout
    {
        public Label TextLabel;
        public Label RadioButtonLabel;

        /// <summary>
        /// height sizes both the mark glyph and its square box, and spacing is this outer
        /// StackLayout's spacing between children.
        /// </summary>
        public RadioButton(string text, Color checkedColor, double height = 24, double spacing = 4)
        {
            Padding = new Thickness(0, 8, 0, 8);
            HorizontalOptions = LayoutOptions.Fill;
            VerticalOptions = LayoutOptions.Center;
            Spacing = spacing;

            var layout = new Grid()
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = {
                    new RowDefinition {Height = GridLength.Star }
                }
            };

            TextLabel = new Label()
            {
                Text = text,
                FontSize = 16,
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            // Font size, width and height all equal height, so with the default of 24 the glyph is
            // drawn into a 24 by 24 box.
            RadioButtonLabel = new Label()
            {
                Text = '\uF111'.ToString(),
                FontSize = height,
                HeightRequest = height,
                WidthRequest = height,
                FontFamily = GetFontFamily("FontAwesome5Pro-Regular", "Fonts/fa-regular-400.ttf"),
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            var textStackLayout = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { TextLabel }
            };

            // The mark goes in column 0 and the caption, wrapped in its own stack layout, goes in
            // column 1. Both columns are Auto width, so the row is only as wide as its content.
            layout.Children.Add(RadioButtonLabel, 0, 0);
            layout.Children.Add(textStackLayout, 1, 0);

            Children.Add(layout);
        }

        /// <summary>
        /// Only the glyph changes; colour and size stay as they are, so checked state is shown
        /// purely by which character is displayed.
        /// </summary>
        public void SetChecked(bool isChecked)
        {
            RadioButtonLabel.Text = isChecked ? '\uF192'.ToString() : '\uF111'.ToString();
        }

        public void SetTextColor(Color color)
        {
            RadioButtonLabel.TextColor = color;
            TextLabel.TextColor = color;
        }

        /// <summary>
        /// On Android the family is given as "file path#family name", for example ("A",
        /// "Fonts/a.ttf") becomes "Fonts/a.ttf#A". Other platforms look the font up by family name
        /// alone.
        /// </summary>
        public string GetFontFamily(string name, string path)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                return path + "#" + name;
            }

            return name;
        }
    }
}
