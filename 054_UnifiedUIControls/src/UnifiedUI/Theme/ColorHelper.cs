/*
 * Turns a letter into a fixed, opaque background brush by placing it on an HSV hue wheel and
 * converting that hue to 0 to 255 RGB. It also picks a dark or light text brush for a solid
 * background, based on that background's perceived brightness. GetLetterColor drives HsvToRgb,
 * which relies on Clamp to keep each channel in range. GetReadableForeground relies on
 * PerceivedBrightness. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace UnifiedUI.Theme
{
    public static class ColorHelper
    {
        /// <summary>
        /// Convert a color from HSV coordinates to RGB
        /// </summary>
        private static void HsvToRgb(double h, double S, double V, out int r, out int g, out int b)
        {
            // Normalize color range for hue
            double hh = h;
            // Wraps any hue into the range 0 up to 360 so the sector switch gets a sector index,
            // e.g. -30 becomes 330 and 725 becomes 5.
            while (hh < 0)
            {
                hh += 360;
            }
            while (hh >= 360)
            {
                hh -= 360;
            }

            double R, G, B;
            // A value of zero or less gives black whatever the hue. A saturation of zero or less
            // gives a gray at level V, and the hue is not used.
            if (V <= 0)
            {
                R = G = B = 0;
            }
            else if (S <= 0)
            {
                R = G = B = V;
            }
            else
            {
                // Splits the wheel into six 60-degree sectors: i picks the sector and f is the
                // fraction through it. pv is the floor level, while qv falls and tv rises between
                // pv and V as f grows. For hue 0, S 0.5 and V 0.7 this gives i 0, f 0, pv 0.35 and
                // tv 0.35.
                double hf = hh / 60.0;
                int i = (int) Math.Floor(hf);
                double f = hf - i;
                double pv = V * (1 - S);
                double qv = V * (1 - S*f);
                double tv = V * (1 - S*(1 - f));

                switch (i)
                {
                    // Red is the dominant color
                    case 0:
                        R = V;
                        G = tv;
                        B = pv;
                        break;
                    // Green is the dominant color
                    case 1:
                        R = qv;
                        G = V;
                        B = pv;
                        break;
                    case 2:
                        R = pv;
                        G = V;
                        B = tv;
                        break;
                    // Blue is the dominant color
                    case 3:
                        R = pv;
                        G = qv;
                        B = V;
                        break;
                    case 4:
                        R = tv;
                        G = pv;
                        B = V;
                        break;
                    // Red is the dominant color
                    case 5:
                        R = V;
                        G = pv;
                        B = qv;
                        break;

                    // Just in case we overshoot on our math by a little, we put these here. Since its a switch it won't slow us down at all to put these here.
                    case 6:
                        R = V;
                        G = tv;
                        B = pv;
                        break;
                    case -1:
                        R = V;
                        G = pv;
                        B = qv;
                        break;

                    // The color is not defined.
                    default:
                        R = G = B = V; // Just pretend its black/white
                        break;
                }
            }

            // Scaling truncates rather than rounds, so 0.7 becomes 178 and 0.35 becomes 89. Clamp
            // keeps results from inputs above 1 or below 0 inside 0 to 255.
            r = Clamp((int) (R*255.0));
            g = Clamp((int) (G*255.0));
            b = Clamp((int) (B*255.0));
        }

        private static int PerceivedBrightness(System.Drawing.Color color)
        {
            // The three weights add up to 1, so a gray scores near its own level, e.g. white
            // scores about 255.
            return (int) Math.Sqrt(color.R * color.R * .299 + color.G * color.G * .587 + color.B * color.B * .114);
        }

        private static int Clamp(int i)
        {
            if (i < 0) return 0;
            if (i > 255) return 255;
            return i;
        }

        public static SolidColorBrush GetLetterColor(char letter)
        {
            var increment = 360 / 26.0;
            var alphabetPosition = new List<char>()
            {
                'a','b','c','d','e','f','g','h','i','j','k','l','m',
                'n','o','p','q','r','s','t','u','v','w','x','y','z'
            };

            var saturtation = 0.5;
            var value = 0.7;
            // Only the first character is used, lowercased. A character outside a to z makes
            // IndexOf return -1, whose hue of about -13.85 wraps to about 346, the same hue 'z'
            // gets.
            var firstChar = letter.ToString().ToLowerInvariant().ToCharArray().First();

            // For 'A': hue 0, saturation 0.5 and value 0.7 give R 178, G 89 and B 89.
            HsvToRgb((alphabetPosition.IndexOf(firstChar)) * increment, saturtation, value, out var r, out var g, out var b);

            var bg = System.Drawing.Color.FromArgb(r, g, b);

            return new SolidColorBrush(new Color()
            {
                R = bg.R,
                G = bg.G,
                B = bg.B,
                A = bg.A
            });
        }

        public static SolidColorBrush GetReadableForeground(Brush brush)
        {
            // brush must be a non-null SolidColorBrush, or this line throws; the color's alpha is
            // not used afterwards.
            var color = ((SolidColorBrush)brush).Color;

            var lightFg = System.Drawing.Color.FromArgb(226, 226, 226);
            var darkFg = System.Drawing.Color.FromArgb(49, 49, 49);

            var lightFgWpf = new Color()
            {
                R = lightFg.R,
                G = lightFg.G,
                B = lightFg.B,
                A = lightFg.A
            };

            var darkFgWpf = new Color()
            {
                R = darkFg.R,
                G = darkFg.G,
                B = darkFg.B,
                A = darkFg.A
            };

            // A brightness above 130 picks the dark foreground. For example, the 'A' color
            // 178,89,89 scores about 122, so it gets the light 226 gray.
            return 
                PerceivedBrightness(System.Drawing.Color.FromArgb(color.R, color.G, color.B)) > 130 ? 
                new SolidColorBrush(darkFgWpf) : 
                new SolidColorBrush(lightFgWpf);
        }
    }
}
