/*
 * Checks ZOColor's conversions from RGB to HSV (lowercase h, s, v), HSL (H, S, L), CIE XYZ and
 * Lab, and back through the setters. It also checks hex parsing and formatting, the closeness test
 * and the distance between colours. The expected XYZ and Lab numbers for pure red are the usual
 * sRGB values under the D65 white.
 */
using UnityEngine;
using Xunit;

public class ZOColorTests
{
    [Fact]
    public void RedConvertsToEverySpace()
    {
        ZOColor red = ZOColor.red;

        Assert.Equal(0f, red.h);
        Assert.Equal(1f, red.s);
        Assert.Equal(1f, red.v);
        Assert.Equal(0f, red.H);
        Assert.Equal(1f, red.S);
        Assert.Equal(0.5f, red.L);
        Assert.Equal(0.4125, red.X, 0.001);
        Assert.Equal(0.2127, red.Y, 0.001);
        Assert.Equal(0.0193, red.Z, 0.001);
        Assert.Equal(53.24, red.CieL, 0.05);
        Assert.Equal(80.09, red.Ciea, 0.05);
        Assert.Equal(67.20, red.Cieb, 0.05);
    }

    [Fact]
    public void GreyHasNoHueOrSaturation()
    {
        // Equal channels give no hue and no saturation, in both HSV and HSL.
        ZOColor grey = new ZOColor(0.5f, 0.5f, 0.5f);

        Assert.Equal(0f, grey.h);
        Assert.Equal(0f, grey.s);
        Assert.Equal(0.5f, grey.v);

        ZOColor white = new ZOColor(1f, 1f, 1f);
        Assert.Equal(0f, white.S);
        Assert.Equal(1f, white.L);
    }

    [Fact]
    public void HsvHslAndXyzSettersGiveRgb()
    {
        ZOColor blue = new ZOColor();
        blue.h = 2f / 3f;
        blue.s = 1f;
        blue.v = 1f;
        Assert.Equal("#0000FF", blue.ToHex());

        ZOColor light = new ZOColor();
        // The HSL to HSV conversion gives v = L + S·min(L, 1 − L) = 0.75 + 0.5·0.25 = 0.875 and s
        // = 2(1 − L/v) = 2(1 − 0.75/0.875) = 2/7.
        light.S = 0.5f;
        light.L = 0.75f;
        Assert.Equal(0.875, light.v, 0.001);
        Assert.Equal(2.0 / 7.0, light.s, 0.001);

        ZOColor white = new ZOColor(0f, 0f, 0f);
        // These XYZ values are the D65 reference white, which converts to RGB white.
        white.X = 0.95047f;
        white.Y = 1f;
        white.Z = 1.08883f;
        Assert.Equal(1.0, white.r, 0.001);
        Assert.Equal(1.0, white.g, 0.001);
        Assert.Equal(1.0, white.b, 0.001);
    }

    [Fact]
    public void HexInAndOutAndBadHexGivesBlack()
    {
        ZOColor color = new ZOColor("#336699");
        // 0x33 = 51 and 51 / 255 = 0.2.
        Assert.Equal(0.2f, color.r);
        Assert.Equal("#336699", color.ToHex());
        Assert.Equal("#336699", ZOColor.ColorToHex(ZOColor.HexToColor("#336699")));
        Assert.Equal("#336699", ZOColor.ColorToHex(new Color32(0x33, 0x66, 0x99, 255)));

        // Without a leading '#' the string is not read as a colour, and the result is black.
        Assert.Equal("#000000", new ZOColor("336699").ToHex());
        Assert.Equal(Color.black, ZOColor.HexToColor("#GG0000"));
        Assert.Equal(Color.black, ZOColor.HexToColor(null));
    }

    [Fact]
    public void IsCloseAndDistanceWith()
    {
        Assert.True(ZOColor.red.IsClose(new ZOColor(0.9f, 0.1f, 0.1f)));
        Assert.False(ZOColor.red.IsClose(ZOColor.green));
        // Adding only 0.1 of blue to red does not count as close, while the 0.9, 0.1, 0.1 colour
        // does.
        Assert.False(ZOColor.red.IsClose(new ZOColor(1f, 0f, 0.1f)));

        Assert.Equal(0f, ZOColor.red.DistanceWith(ZOColor.red));
        // A default ZOColor is 100 away from white, the full Lab lightness range, so it measures
        // as black.
        Assert.Equal(100.0, new ZOColor().DistanceWith(ZOColor.white), 0.01);
    }
}
