/*
 * Fetches the two camera pages without signing in and checks each capture element; the
 * capture-image page also carries view state.
 */
using Xunit;

namespace Tests;

/// <summary>The small pages.</summary>
[Collection("site")]
public class SmallPagesTests(SiteFixture site)
{
    [Fact]
    public void CameraPagesAreServed()
    {
        var client = site.Client();
        Assert.Contains("<video id=\"video\"", client.Get("camera.aspx"));
        Assert.Contains("<canvas id=\"canvas\"", client.Get("WebCam_Captureimage.aspx"));
        Assert.Contains("__VIEWSTATE", client.Html);
    }
}
