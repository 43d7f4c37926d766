/*
 * Holds one color in several spaces at once: sRGB, HSV, HSL, CIE XYZ and CIE Lab. Each space is
 * cached in private fields, with a flag saying whether that cache is current. Reading a component
 * computes its space on demand from whatever is current, and writing one first brings that space
 * up to date, then marks every other space stale. Conversions chain: HSV comes from HSL or RGB,
 * RGB from HSV or XYZ, HSL from HSV, XYZ from RGB, and Lab from XYZ. Hue in both HSV and HSL is a
 * fraction from 0 to 1, and RGB channels are handled as 0 to 1 values.
 */
using System;
using System.Globalization;
using UnityEngine;

[Serializable]
public class ZOColor {

    /// <summary>
    /// These are the default precision values; the static fields below start from them and are
    /// shared by all instances.
    /// </summary>
    public static readonly float DEFAUTL_SAT = 0.33f;

    public static readonly float DEFAUTL_BLACK = 0.2f;

    public static float precisionBlack = ZOColor.DEFAUTL_BLACK;

    public static float precisionSaturation = ZOColor.DEFAUTL_SAT;

    public static bool detectColors = true;

    /// <summary>
    /// Cached sRGB channels, current only while rgb is true.
    /// </summary>
    private float _r;

    private float _g;

    private float _b;

    /// <summary>
    /// Cached HSV, with hue as a fraction of a turn, current only while hsv is true.
    /// </summary>
    private float _h;

    private float _s;

    private float _v;

    /// <summary>
    /// Cached HSL; the upper-case names keep it apart from HSV's lower-case ones.
    /// </summary>
    private float _H;

    private float _S;

    private float _L;

    /// <summary>
    /// Cached CIE XYZ, relative to the D65 white used in ComputeXYZ.
    /// </summary>
    private float _X;

    private float _Y;

    private float _Z;

    /// <summary>
    /// Cached CIE Lab, computed only from XYZ.
    /// </summary>
    private float _CieL;

    private float _Ciea;

    private float _Cieb;

    /// <summary>
    /// Validity flags: a true flag means that space's fields match the current color.
    /// </summary>
    private bool hsv;

    private bool rgb;

    private bool hsl;

    private bool xyz;

    private bool cieLab;

    /// <summary>
    /// The setter first makes RGB current so that g and b hold real values, then overwrites r and
    /// leaves RGB as the only valid space.
    /// </summary>
    public float r
    {
        get
        {
            if (!this.rgb)
            {
                this.ComputeRGB();
            }
            return this._r;
        }
        set
        {
            if (!this.rgb)
            {
                this.ComputeRGB();
            }
            this._r = value;
            this.hsv = false;
            this.hsl = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    public float g
    {
        get
        {
            if (!this.rgb)
            {
                this.ComputeRGB();
            }
            return this._g;
        }
        set
        {
            if (!this.rgb)
            {
                this.ComputeRGB();
            }
            this._g = value;
            this.hsv = false;
            this.hsl = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    public float b
    {
        get
        {
            if (!this.rgb)
            {
                this.ComputeRGB();
            }
            return this._b;
        }
        set
        {
            if (!this.rgb)
            {
                this.ComputeRGB();
            }
            this._b = value;
            this.hsv = false;
            this.hsl = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    /// <summary>
    /// Setting hue first makes HSV current so that s and v stay right; the stale flags and the new
    /// value can be set in either order, because nothing reads them in between.
    /// </summary>
    public float h
    {
        get
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }
            return this._h;
        }
        set
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }
            this.rgb = false;
            this.hsl = false;
            this.xyz = false;
            this.cieLab = false;
            this._h = value;
        }
    }

    public float s
    {
        get
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }
            return this._s;
        }
        set
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }
            this._s = value;
            this.rgb = false;
            this.hsl = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    public float v
    {
        get
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }
            return this._v;
        }
        set
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }
            this._v = value;
            this.rgb = false;
            this.hsl = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    /// <summary>
    /// HSL components follow the same pattern: HSL is computed before an edit and is left as the
    /// only valid space.
    /// </summary>
    public float H
    {
        get
        {
            if (!this.hsl)
            {
                this.ComputeHSL();
            }
            return this._H;
        }
        set
        {
            if (!this.hsl)
            {
                this.ComputeHSL();
            }
            this._H = value;
            this.rgb = false;
            this.hsv = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    public float S
    {
        get
        {
            if (!this.hsl)
            {
                this.ComputeHSL();
            }
            return this._S;
        }
        set
        {
            if (!this.hsl)
            {
                this.ComputeHSL();
            }
            this._S = value;
            this.rgb = false;
            this.hsv = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    public float L
    {
        get
        {
            if (!this.hsl)
            {
                this.ComputeHSL();
            }
            return this._L;
        }
        set
        {
            if (!this.hsl)
            {
                this.ComputeHSL();
            }
            this._L = value;
            this.rgb = false;
            this.hsv = false;
            this.xyz = false;
            this.cieLab = false;
        }
    }

    /// <summary>
    /// Writing an XYZ component leaves XYZ as the only valid space, so the next RGB read takes the
    /// matrix route in ComputeRGB.
    /// </summary>
    public float X
    {
        get
        {
            if (!this.xyz)
            {
                this.ComputeXYZ();
            }
            return this._X;
        }
        set
        {
            if (!this.xyz)
            {
                this.ComputeXYZ();
            }
            this._X = value;
            this.rgb = false;
            this.hsv = false;
            this.hsl = false;
            this.cieLab = false;
        }
    }

    public float Y
    {
        get
        {
            if (!this.xyz)
            {
                this.ComputeXYZ();
            }
            return this._Y;
        }
        set
        {
            if (!this.xyz)
            {
                this.ComputeXYZ();
            }
            this._Y = value;
            this.rgb = false;
            this.hsv = false;
            this.hsl = false;
            this.cieLab = false;
        }
    }

    public float Z
    {
        get
        {
            if (!this.xyz)
            {
                this.ComputeXYZ();
            }
            return this._Z;
        }
        set
        {
            if (!this.xyz)
            {
                this.ComputeXYZ();
            }
            this._Z = value;
            this.rgb = false;
            this.hsv = false;
            this.hsl = false;
            this.cieLab = false;
        }
    }

    /// <summary>
    /// Lab is read-only; it is always derived from XYZ and is invalidated by any setter.
    /// </summary>
    public float CieL
    {
        get
        {
            if (!this.cieLab)
            {
                this.ComputeCieLab();
            }
            return this._CieL;
        }
    }

    public float Ciea
    {
        get
        {
            if (!this.cieLab)
            {
                this.ComputeCieLab();
            }
            return this._Ciea;
        }
    }

    public float Cieb
    {
        get
        {
            if (!this.cieLab)
            {
                this.ComputeCieLab();
            }
            return this._Cieb;
        }
    }

    /// <summary>
    /// Black, with RGB, HSV and HSL already filled and valid; XYZ and Lab wait until they are read.
    /// </summary>
    public ZOColor()
    {
        this._r = 0f;
        this._g = 0f;
        this._b = 0f;
        this._h = 0f;
        this._s = 0f;
        this._v = 0f;
        this._H = 0f;
        this._S = 0f;
        this._L = 0f;
        this.rgb = true;
        this.hsv = true;
        this.hsl = true;
        this.xyz = false;
        this.cieLab = false;
    }

    /// <summary>
    /// Bytes are scaled to 0..1, so 128 becomes about 0.502, and alpha is dropped.
    /// </summary>
    public ZOColor(Color32 color32)
    {
        this._r = color32.r / 255f;
        this._g = color32.g / 255f;
        this._b = color32.b / 255f;
        this.rgb = true;
        this.hsv = false;
        this.hsl = false;
        this.xyz = false;
        this.cieLab = false;
    }

    /// <summary>
    /// Takes the channels as given, without clamping.
    /// </summary>
    public ZOColor(float r_, float g_, float b_)
    {
        this._r = r_;
        this._g = g_;
        this._b = b_;
        this.rgb = true;
        this.hsv = false;
        this.hsl = false;
        this.xyz = false;
        this.cieLab = false;
    }

    public ZOColor(string hex)
    {
        this.Set(hex);
    }

    /// <summary>
    /// Replaces the color with the RGB channels, ignoring alpha, and marks every other space stale.
    /// </summary>
    public void Set(Color color)
    {
        this._r = color.r;
        this._g = color.g;
        this._b = color.b;
        this.rgb = true;
        this.hsv = false;
        this.hsl = false;
        this.xyz = false;
        this.cieLab = false;
    }

    /// <summary>
    /// Accepts only the form #RRGGBB; null, a wrong length or a missing # yields black.
    /// </summary>
    public void Set(string hex)
    {
        if (hex == null || hex.Length != 7 || hex[0] != '#')
        {
            SetBlack();
            return;
        }

        // For #FF8000 this gives 1, about 0.502 and 0; a non-hex digit makes byte.Parse throw a
        // FormatException.
        this._r = byte.Parse(hex.Substring(1, 2), NumberStyles.HexNumber) / 255f;
        this._g = byte.Parse(hex.Substring(3, 2), NumberStyles.HexNumber) / 255f;
        this._b = byte.Parse(hex.Substring(5, 2), NumberStyles.HexNumber) / 255f;
        this.rgb = true;
        this.hsv = false;
        this.hsl = false;
        this.xyz = false;
        this.cieLab = false;
    }

    /// <summary>
    /// Copies every cache together with its flag, so the copy needs no recomputation.
    /// </summary>
    public ZOColor(ZOColor color)
    {
        this.rgb = color.rgb;
        this._r = color._r;
        this._g = color._g;
        this._b = color._b;
        this.hsv = color.hsv;
        this._h = color._h;
        this._s = color._s;
        this._v = color._v;
        this.hsl = color.hsl;
        this._H = color._H;
        this._S = color._S;
        this._L = color._L;
        this.xyz = color.xyz;
        this._X = color._X;
        this._Y = color._Y;
        this._Z = color._Z;
        this.cieLab = color.cieLab;
        this._CieL = color._CieL;
        this._Ciea = color._Ciea;
        this._Cieb = color._Cieb;
    }

    /// <summary>
    /// Fills HSV from HSL when HSL is current, otherwise from RGB, computing RGB first if needed.
    /// </summary>
    private void ComputeHSV()
    {
        if (this.hsv)
        {
            return;
        }

        if (this.hsl)
        {
            // Hue is shared between the two spaces unchanged.
            this._h = this._H;

            float L = this._L;
            float S = this._S;

            // With L doubled to 0..2, S is scaled by the distance to the nearer end, e.g. L=0.75,
            // S=0.5 gives L=1.5, S=0.25, v=0.875, s=2/7.
            L *= 2.0f;
            S *= (L <= 1.0f) ? L : 2.0f - L;

            this._v = (L + S) / 2.0f;

            // L + S of 0 means black, where saturation is set to 0 instead of being divided by
            // zero.
            if (L + S > 0.0f)
            {
                this._s = (2.0f * S / (L + S));
            }
            else
            {
                this._s = 0.0f;
            }
        }
        else
        {
            if (this.rgb == false)
            {
                this.ComputeRGB();
            }

            // From RGB, v is the largest channel and s is the chroma relative to it; a black or
            // grey color gets hue 0.
            float maximum = Mathf.Max(this._r, Mathf.Max(this._g, this._b));
            float minimum = Mathf.Min(this._r, Mathf.Min(this._g, this._b));
            float chroma = maximum - minimum;

            this._v = maximum;

            if (maximum != 0.0f)
            {
                this._s = chroma / maximum;
            }
            else
            {
                this._s = 0.0f;
            }

            if (this._s == 0.0f)
            {
                this._h = 0.0f;
            }
            else
            {
                // The largest channel picks the sector, giving a value from -1 to 5 in sixths of a
                // turn.
                if (this._r == maximum)
                {
                    this._h = (this._g - this._b) / chroma;
                }
                else if (this._g == maximum)
                {
                    this._h = 2.0f + (this._b - this._r) / chroma;
                }
                else if (this._b == maximum)
                {
                    this._h = 4.0f + (this._r - this._g) / chroma;
                }

                // For (1, 0, 0.5) the red branch gives -0.5, so -1/12, which wraps to about 0.917;
                // (1, 0.5, 0) gives 0.0833.
                this._h /= 6.0f;

                if (this._h < 0.0f)
                {
                    this._h += 1.0f;
                }
            }
        }

        this.hsv = true;
    }

    /// <summary>
    /// Rebuilds RGB from HSV when HSV is current or when XYZ is not, and from XYZ only when XYZ is
    /// the current source.
    /// </summary>
    private void ComputeRGB()
    {
        if (this.rgb)
        {
            return;
        }

        // The condition reduces to hsv || !xyz; when only HSL is current, ComputeHSV first derives
        // HSV from it.
        if (this.hsv || (!this.hsv && !this.xyz))
        {
            if (!this.hsv)
            {
                this.ComputeHSV();
            }

            // hi is the sixth-of-a-turn sector and f the position inside it; for h 0.0833, s 1 and
            // v 1, hi is 0, f is 0.5, p is 0 and t is 0.5, giving (1, 0.5, 0).
            int hi = (int)Mathf.Floor(this._h * 6.0f);
            float f = this._h * 6.0f - hi;
            float p = this._v * (1f - this._s);
            float q = this._v * (1f - (f * this._s));
            float t = this._v * (1f - ((1f - f) * this._s));

            // The modulo sends hue 1.0, where hi is 6, back to sector 0.
            switch (hi % 6)
            {
                case 0:
                    {
                        this._r = this._v;
                        this._g = t;
                        this._b = p;
                        break;
                    }
                case 1:
                    {
                        this._r = q;
                        this._g = this._v;
                        this._b = p;
                        break;
                    }
                case 2:
                    {
                        this._r = p;
                        this._g = this._v;
                        this._b = t;
                        break;
                    }
                case 3:
                    {
                        this._r = p;
                        this._g = q;
                        this._b = this._v;
                        break;
                    }
                case 4:
                    {
                        this._r = t;
                        this._g = p;
                        this._b = this._v;
                        break;
                    }
                case 5:
                    {
                        this._r = this._v;
                        this._g = p;
                        this._b = q;
                        break;
                    }
            }
        }
        else if (this.xyz)
        {
            // The sRGB matrix from D65 XYZ to linear RGB.
            this._r = this._X * 3.2406f + this._Y * -1.5372f + this._Z * -0.4986f;
            this._g = this._X * -0.9689f + this._Y * 1.8758f + this._Z * 0.0415f;
            this._b = this._X * 0.0557f + this._Y * -0.2040f + this._Z * 1.0570f;

            // Each channel then gets the sRGB transfer curve: linear near zero, and a 1/2.4 power
            // above 0.0031308.
            if (this._r > 0.0031308f)
            {
                this._r = 1.055f * (Mathf.Pow(this._r, (1.0f / 2.4f))) - 0.055f;
            }
            else
            {
                this._r = 12.92f * this._r;
            }

            if (this._g > 0.0031308f)
            {
                this._g = 1.055f * (Mathf.Pow(this._g, (1.0f / 2.4f))) - 0.055f;
            }
            else
            {
                this._g = 12.92f * this._g;
            }

            if (this._b > 0.0031308f)
            {
                this._b = 1.055f * (Mathf.Pow(this._b, (1.0f / 2.4f))) - 0.055f;
            }
            else
            {
                this._b = 12.92f * this._b;
            }

            // XYZ values outside the sRGB range can give channels below 0 or above 1, so they are
            // clamped.
            this._r = Mathf.Clamp01(this._r);
            this._g = Mathf.Clamp01(this._g);
            this._b = Mathf.Clamp01(this._b);
        }

        this.rgb = true;
    }

    /// <summary>
    /// Derives HSL from HSV, computing HSV first if needed, with hue shared unchanged.
    /// </summary>
    private void ComputeHSL()
    {
        if (this.hsl)
        {
            return;
        }

        if (!this.hsv)
        {
            this.ComputeHSV();
        }

        this._H = this._h;
        // L here runs from 0 to 2. For v 0.875 and s 2/7, L is 1.5 and S is 0.25; dividing by 2 -
        // L gives S 0.5, and halving gives L 0.75.
        this._L = (2.0f - this._s) * this._v;
        this._S = this._s * this._v;

        // L of 0 here means black and 2 means white; saturation is set to 0 to avoid dividing by
        // zero.
        if (this._L > 0.0f && this._L < 2.0f)
        {
            this._S /= (this._L <= 1.0f) ? this._L : 2.0f - this._L;
        }
        else
        {
            this._S = 0f;
        }

        this._L /= 2.0f;

        hsl = true;
    }

    /// <summary>
    /// Alpha is always 1.
    /// </summary>
    public Color GetColor()
    {
        if (this.rgb == false)
        {
            this.ComputeRGB();
        }
        return new Color(this._r, this._g, this._b);
    }

    /// <summary>
    /// Close means hue within 0.3, and saturation and value each within 0.2; the hue gap is a plain
    /// difference, so 0.95 and 0.05 are 0.9 apart.
    /// </summary>
    public bool IsClose(ZOColor color)
    {
        if (Mathf.Abs(h - color.h) < 0.3f && Mathf.Abs(s - color.s) < 0.2f && Mathf.Abs(v - color.v) < 0.2f)
            return true;

        return false;
    }

    /// <summary>
    /// Fills every cached space that has a fixed value for black and marks them valid, leaving XYZ
    /// and Lab to be computed later.
    /// </summary>
    public void SetBlack()
    {
        this.rgb = true;
        this._r = 0f;
        this._g = 0f;
        this._b = 0f;

        this.hsv = true;
        this._h = 0f;
        this._s = 0f;
        this._v = 0f;

        this.hsl = true;
        this._H = 0f;
        this._S = 0f;
        this._L = 0f;

        this.xyz = false;
        this.cieLab = false;
    }

    /// <summary>
    /// Works like SetBlack, but for white: v and L are 1, hue and saturation are 0.
    /// </summary>
    public void SetWhite()
    {
        this.rgb = true;
        this._r = 1f;
        this._g = 1f;
        this._b = 1f;

        this.hsv = true;
        this._h = 0f;
        this._s = 0f;
        this._v = 1f;

        this.hsl = true;
        this._H = 0f;
        this._S = 0f;
        this._L = 1f;

        this.xyz = false;
        this.cieLab = false;
    }

    /// <summary>
    /// Lists only the spaces whose cache is current, run together without separators.
    /// </summary>
    public override string ToString()
    {
        return (this.rgb ? "RGB(" + this._r + " - " + this._g + " - " + this._b + ")" : "") +
               (this.hsv ? "HSV(" + this._h + " - " + this._s + " - " + this._v + ")" : "") +
               (this.hsl ? "HSL(" + this._H + " - " + this._S + " - " + this._L + ")" : "") +
               (this.xyz ? "XYZ(" + this._X + " - " + this._Y + " - " + this._Z + ")" : "") +
               (this.cieLab ? "CieLab(" + this._CieL + " - " + this._Ciea + " - " + this._Cieb + ")" : "");
    }

    /// <summary>
    /// Each access returns a new instance, so changing it does not affect later reads.
    /// </summary>
    public static ZOColor red
    {
        get
        {
            return new ZOColor(1.0f, 0.0f, 0.0f);
        }
    }

    public static ZOColor green
    {
        get
        {
            return new ZOColor(0.0f, 1.0f, 0.0f);
        }
    }

    public static ZOColor white
    {
        get
        {
            return new ZOColor(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// Linearizes the sRGB channels, then applies the sRGB-to-XYZ matrix for a D65 white.
    /// </summary>
    private void ComputeXYZ()
    {
        if (this.xyz)
        {
            return;
        }

        if (this.rgb == false)
        {
            this.ComputeRGB();
        }

        // Below 0.04045 the curve is linear; 0.5 linearizes to about 0.214.
        float r2 = (this._r <= 0.04045f) ? this._r / 12.92f : Mathf.Pow((this._r + 0.055f) / 1.055f, 2.4f);
        float g2 = (this._g <= 0.04045f) ? this._g / 12.92f : Mathf.Pow((this._g + 0.055f) / 1.055f, 2.4f);
        float b2 = (this._b <= 0.04045f) ? this._b / 12.92f : Mathf.Pow((this._b + 0.055f) / 1.055f, 2.4f);

        // White (1, 1, 1) gives about (0.9505, 1.0, 1.089), the same white point ComputeCieLab
        // divides by.
        this._X = r2 * 0.4124564f + g2 * 0.3575761f + b2 * 0.1804375f;
        this._Y = r2 * 0.2126729f + g2 * 0.7151522f + b2 * 0.0721750f;
        this._Z = r2 * 0.0193339f + g2 * 0.1191920f + b2 * 0.9503041f;

        this.xyz = true;
    }

    private void ComputeCieLab()
    {
        if (this.cieLab)
        {
            return;
        }

        if (this.xyz == false)
        {
            this.ComputeXYZ();
        }

        // D65 reference white; dividing by it maps white to 1 on each axis.
        const float refX = 0.95047f;
        const float refY = 1.00000f;
        const float refZ = 1.08883f;

        float x = this._X / refX;
        float y = this._Y / refY;
        float z = this._Z / refZ;

        // CIE constants, about 0.008856 and 903.3; very dark ratios use the linear segment instead
        // of the cube root.
        const float CIE_E = 216.0f / 24389.0f;
        const float CIE_K = 24389.0f / 27.0f;

        float fX = x <= CIE_E ? (CIE_K * x + 16) / 116 : Mathf.Pow(x, 1 / 3.0f);
        float fY = y <= CIE_E ? (CIE_K * y + 16) / 116 : Mathf.Pow(y, 1 / 3.0f);
        float fZ = z <= CIE_E ? (CIE_K * z + 16) / 116 : Mathf.Pow(z, 1 / 3.0f);

        // White gives fY of 1, so L is 100 and a and b are 0; black gives L 0.
        this._CieL = (116 * fY) - 16;
        this._Ciea = 500 * (fX - fY);
        this._Cieb = 200 * (fY - fZ);

        this.cieLab = true;
    }

    /// <summary>
    /// Euclidean distance in Lab (CIE76); as a side effect it fills the Lab cache of both colors.
    /// </summary>
    public float DistanceWith(ZOColor color)
    {
        this.ComputeCieLab();
        color.ComputeCieLab();

        return Mathf.Sqrt((this._CieL - color._CieL) * (this._CieL - color._CieL)
                        + (this._Ciea - color._Ciea) * (this._Ciea - color._Ciea)
                        + (this._Cieb - color._Cieb) * (this._Cieb - color._Cieb)
                         );
    }

    /// <summary>
    /// Each channel is scaled by 255 and cut toward zero, so 0.5 gives 127.5, written as 7F.
    /// </summary>
    public string ToHex()
    {
        string color = "";

        if (this.rgb == false)
        {
            this.ComputeRGB();
        }

        color += "#";

        color += ((byte)(r * 255)).ToString("X2");
        color += ((byte)(g * 255)).ToString("X2");
        color += ((byte)(b * 255)).ToString("X2");

        return color;
    }

    /// <summary>
    /// Formats the bytes directly and ignores alpha, so (255, 128, 0) gives #FF8000.
    /// </summary>
    public static string ColorToHex(Color32 color)
    {
        return "#" + color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
    }

    /// <summary>
    /// Uses the same format for float channels, truncating after scaling by 255.
    /// </summary>
    public static string ColorToHex(Color color)
    {
        return "#" + ((byte)(255 * color.r)).ToString("X2") + ((byte)(255 * color.g)).ToString("X2") + ((byte)(255 * color.b)).ToString("X2");
    }

    /// <summary>
    /// Returns opaque black without logging for a wrongly shaped string, and logs an error before
    /// returning black when a digit fails to parse.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        if (hex == null || hex.Length != 7 || hex[0] != '#')
        {
            return Color.black;
        }

        try
        {
            var r = byte.Parse(hex.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            var g = byte.Parse(hex.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            var b = byte.Parse(hex.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            // The Color32 converts to a Color with alpha 1.
            return new Color32(r, g, b, 255);
        }
        catch
        {
            Debug.LogError("Cannot parse hex value " + hex);
            return Color.black;
        }
    }

    /// <summary>
    /// Warns for each RGB channel above 1, and only when RGB is the current cache.
    /// </summary>
    public void Verify()
    {
        if (this.rgb == true)
        {
            if (this._r > 1.0f)
            {
                Debug.LogWarning("_r > 1.0f");
            }

            if (this._g > 1.0f)
            {
                Debug.LogWarning("_g > 1.0f");
            }

            if (this._b > 1.0f)
            {
                Debug.LogWarning("_b > 1.0f");
            }
        }
    }
}
