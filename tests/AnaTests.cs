/*
 * Checks that Ana.Aci180 wraps any angle into the range above -180 up to 180, so -180 comes back
 * as 180, 190 as -170 and 630 as -90.
 */
using UnityEngine;
using Xunit;

/// <summary>Ana's own rules.</summary>
public class AnaTests : Sahnede
{
    [Fact]
    public void Aci180_wraps_into_minus_180_exclusive_to_180()
    {
        Assert.Equal(180f, Ana.Aci180(180f));
        Assert.Equal(180f, Ana.Aci180(-180f));
        Assert.Equal(-170f, Ana.Aci180(190f));
        Assert.Equal(170f, Ana.Aci180(-190f));
        Assert.Equal(0f, Ana.Aci180(720f));
        Assert.Equal(-90f, Ana.Aci180(630f));
    }
}
