/*
 * Draws a light grey rounded frame carrying eight small red pill-shaped marks arranged like hour
 * ticks on a clock face, at twelve, one, three, five, six, eight, nine and eleven. All building
 * happens in a SizeChanged handler. Each size change creates a new RelativeLayout from the frame's
 * current Width and Height, and when HeightRequest is set it fills that layout with the marks and
 * makes it the Content, replacing the previous one. Mark sizes come from the frame's
 * HeightRequest, while mark positions come from constraints that read the layout's WidthRequest
 * and HeightRequest, which were copied from the actual size.
 */
using Xamarin.Forms;

namespace Certificates.ViewComponents
{
    public class TimerBackground : Frame
    {
        public TimerBackground()
        {
            // Runs on every size change, so the styling, the new layout and all marks are rebuilt
            // each time rather than once.
            SizeChanged += (sender, e) =>
            {
                BackgroundColor = Color.FromHex("#F2F2F2");

                HasShadow = false;
                Padding = 0;
                // The layout's requested size is the frame's measured size. The constraints below
                // read these requests as parent.WidthRequest and parent.HeightRequest.
                var layout = new RelativeLayout { WidthRequest = Width, HeightRequest = Height };

                // HeightRequest is -1 when no height was requested. In that case no marks are
                // built and Content is not replaced, although the colour, shadow and padding above
                // are still applied.
                if (HeightRequest > -1)
                {
                    // Each mark is a pill 7.1% of the requested height long and half that wide.
                    // For a HeightRequest of 200 that gives a length of 14.2, a width of 7.1 and a
                    // corner radius of 3.55, which fully rounds the ends.
                    double mainCircleDiameter = HeightRequest * 0.071;
                    double littleCircleDiameter = mainCircleDiameter / 2;

                    // A radius of half the height turns the frame into a circle when width equals
                    // height, for example a radius of 100 for 200 by 200.
                    CornerRadius = (float)(HeightRequest / 2);

                    var twelve = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red
                    };

                    // Centred horizontally, with the top edge 10% of the height down. In a 200 by
                    // 200 layout this gives x = 100 - 3.55 = 96.45 and y = 20. The width and
                    // height constraints just return the mark's own requests, so mark size does
                    // not follow the parent.
                    layout.Children.Add(twelve,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest / 2 - twelve.WidthRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest * 0.1; }),
                        Constraint.RelativeToParent((parent) => { return twelve.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return twelve.HeightRequest; })
                        );

                    var one = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                        Rotation = 45
                    };

                    // Centred on the point 75% across and 25% down. The 45 degree clockwise
                    // rotation points the mark at the centre, giving for 200 by 200 x = 150 - 3.55
                    // = 146.45 and y = 50 - 7.1 = 42.9.
                    layout.Children.Add(one,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest - parent.WidthRequest * 0.25 - one.WidthRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest * 0.25 - one.HeightRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return one.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return one.HeightRequest; })
                        );

                    var three = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                        Rotation = 90
                    };

                    // The right edge is at 90% of the width and the mark is centred vertically.
                    // For 200 by 200 this gives x = 180 - 7.1 = 172.9 and y = 100 - 7.1 = 92.9.
                    // The 90 degree rotation turns the mark horizontal about its own centre.
                    layout.Children.Add(three,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest * 0.9 - three.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest - parent.HeightRequest / 2 - three.HeightRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return three.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return three.HeightRequest; })
                        );

                    var five = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                        Rotation = 135
                    };

                    // Mirrors the one mark vertically: centred at 75% across and 75% down, rotated
                    // 135 degrees. For 200 by 200 this gives x = 146.45 and y = 150 - 7.1 = 142.9.
                    layout.Children.Add(five,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest - parent.WidthRequest * 0.25 - five.WidthRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest - parent.HeightRequest * 0.25 - five.HeightRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return five.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return five.HeightRequest; })
                        );

                    var six = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                    };

                    // Centred horizontally, with the bottom edge at 90% of the height. For 200 by
                    // 200 this gives y = 180 - 14.2 = 165.8, mirroring the twelve mark's top edge
                    // at 20. No rotation is needed because it is already vertical.
                    layout.Children.Add(six,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest / 2 - six.WidthRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest * 0.9 - six.HeightRequest; }),
                        Constraint.RelativeToParent((parent) => { return six.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return six.HeightRequest; })
                        );

                    var eight = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                        Rotation = 225
                    };

                    // Centred at 25% across and 75% down, rotated 225 degrees. For 200 by 200 this
                    // gives x = 50 - 3.55 = 46.45 and y = 142.9.
                    layout.Children.Add(eight,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest * 0.25 - eight.WidthRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest - parent.HeightRequest * 0.25 - eight.HeightRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return eight.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return eight.HeightRequest; })
                        );

                    var nine = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                        Rotation = 270
                    };

                    // The left edge is at 10% of the width and the mark is centred vertically.
                    // Unlike the three mark, the x offset does not subtract the mark's width; for
                    // 200 by 200 this gives x = 20 and y = 92.9.
                    layout.Children.Add(nine,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest * 0.1; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest - parent.HeightRequest / 2 - nine.HeightRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return nine.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return nine.HeightRequest; })
                        );

                    var eleven = new BoxView()
                    {
                        HeightRequest = mainCircleDiameter,
                        WidthRequest = littleCircleDiameter,
                        CornerRadius = littleCircleDiameter / 2,
                        BackgroundColor = Color.Red,
                        Rotation = 315
                    };

                    // Centred at 25% across and 25% down, rotated 315 degrees. For 200 by 200 this
                    // gives x = 46.45 and y = 42.9.
                    layout.Children.Add(eleven,
                        Constraint.RelativeToParent((parent) => { return parent.WidthRequest * 0.25 - eleven.WidthRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return parent.HeightRequest * 0.25 - eleven.HeightRequest / 2; }),
                        Constraint.RelativeToParent((parent) => { return eleven.WidthRequest; }),
                        Constraint.RelativeToParent((parent) => { return eleven.HeightRequest; })
                        );

                    // Content is only replaced inside this branch, so each rebuild swaps the whole
                    // set of marks at once.
                    Content = layout;
                }
            };
        }
    }
}
