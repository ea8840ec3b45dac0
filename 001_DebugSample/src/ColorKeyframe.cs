/*
 * Describes one transition as a start and an end color, scale and alpha, plus a duration and a
 * delay, all kept in public fields.
 */
using Microsoft.Xna.Framework;

public struct ColorKeyframe
{
    public Color FromColor;

    public float FromScale;
    public float FromAlpha;

    public Color ToColor;

    public float ToScale;
    public float ToAlpha;
    public float Duration;
    public float Delay;
}
