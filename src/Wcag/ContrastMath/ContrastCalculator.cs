/*
 * Computes a contrast ratio between an SKColor background and a foreground given as 0–1 channels,
 * ignoring alpha: each side becomes relative luminance plus 0.05, and the larger is divided by the
 * smaller.
 */
using SkiaSharp;
using System;

namespace Wcag.ContrastMath
{
    internal static class ContrastCalculator
    {
        private static double RelativeLuminanceIgnoreAlpha(double r, double g, double b)
        {
            var R = r <= .03928 ? r / 12.92 : Math.Pow((r + .055) / 1.055, 2.4d);
            var G = g <= .03928 ? g / 12.92 : Math.Pow((g + .055) / 1.055, 2.4d);
            var B = b <= .03928 ? b / 12.92 : Math.Pow((b + .055) / 1.055, 2.4d);
            return 0.2126d * R + 0.7152d * G + 0.0722d * B;
        }

        public static double CalculateContrast(SKColor background, double r, double g, double b)
        {
            var L1 = RelativeLuminanceIgnoreAlpha(background.Red / 255d, background.Green / 255d, background.Blue / 255d) + 0.05d;
            var L2 = RelativeLuminanceIgnoreAlpha(r, g, b) + 0.05d;

            // Dividing the larger by the smaller keeps the ratio at least 1; black against white
            // gives 1.05 / 0.05 = 21.
            return L2 > L1 ? L2 / L1 : L1 / L2;
        }
    }
}
