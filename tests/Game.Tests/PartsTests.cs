/*
 * Checks several smaller parts one at a time: the coroutine helper's pause, resume, stop and
 * callbacks, a waypoint stopper's five-second collider timeout, a spinning object, and a
 * cross-promotion banner fetched from a local HTTP server. Time is simulated with 1/60 s frames,
 * except where answers come from the server thread and WaitFor polls for them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class PartsTests : SceneTest
{
    [Fact]
    public void BcBeginsPausesResumesAndStopsWithItsCallbacks()
    {
        Load("menu");
        int steps = 0;
        bool completed = false, failed = false;
        IEnumerator Count()
        {
            for (int i = 0; i < 5; i++)
            {
                steps++;
                yield return null;
            }
        }
        BCAdvanced bc = null;
        // Begin fills bc through its ref parameter and registers the routine in Running.
        BCManager.Begin(ref bc, Count(), BCManager.I, () => completed = true, () => failed = true);
        Assert.Contains(bc, BCManager.Running);
        bc.Pause();
        Frames(3);
        // No frame ran before the pause, so the one counted step comes from Begin itself.
        Assert.Equal(1, steps);
        bc.Resume();
        Frames(10);
        Assert.Equal(5, steps);
        Assert.True(completed);
        Assert.False(failed);
        Assert.DoesNotContain(bc, BCManager.Running);
        // A finished routine cannot be resumed; calling Resume throws.
        Assert.Throws<Exception>(() => bc.Resume());

        BCAdvanced stopped = null;
        // onComplete may be null here; Stop ends the routine at once and runs the failure
        // callback.
        BCManager.Begin(ref stopped, Count(), BCManager.I, null, () => failed = true);
        stopped.Stop();
        Assert.True(failed);
        Assert.DoesNotContain(stopped, BCManager.Running);
    }

    [Fact]
    public void WaypointStopperTurnsTheColliderOffForFiveSeconds()
    {
        Load("menu");
        Collider collider = GameObject.Find("Waypoint").GetComponent<Collider>();
        Host.Trigger("Waypoint Stopper");
        Assert.False(collider.enabled);
        // 300 frames of 1/60 s make five seconds: at 290 frames the collider is still off, and at
        // 301 it is back on.
        Frames(290);
        Assert.False(collider.enabled);
        Frames(11);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void RotateObjectTurnsAtItsOwnSpeed()
    {
        RotateObject spinner = new GameObject("Spinner").AddComponent<RotateObject>();
        spinner.rotateSpeed = 90;
        Frames(60);
        // 60 frames at 90 degrees per second give 90 degrees, read back from the rotation as
        // 2·acos(w) converted to degrees.
        Assert.Equal(90, 2 * Math.Acos(spinner.transform.rotation.w) * 180 / Math.PI, 1);
    }

    [Fact]
    public void CrossPromoShowsTheServedBannerAndItsClickPostsBackAndOpensTheLink()
    {
        // Port 0 lets the system pick a free port; the probe is then stopped so HttpListener can
        // take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        List<string> requests = new List<string>();
        using HttpListener server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        // Background thread answering each request in turn; GetContext throws once the listener
        // stops, and that ends the thread.
        new Thread(() => {
            while (server.IsListening)
            {
                HttpListenerContext context;
                try { context = server.GetContext(); }
                catch (Exception) { return; }
                lock (requests)
                    requests.Add(context.Request.Url.PathAndQuery);
                // /banner.png gets fixed image bytes; any other path gets JSON whose image and
                // link both point back at this server.
                byte[] body = context.Request.Url.AbsolutePath == "/banner.png"
                    ? new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 44, 0, 0, 0, 250 }
                    : Encoding.UTF8.GetBytes("{\"item_image\":\"" + url + "banner.png\",\"item_link\":\"" + url + "game\"}");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();

        // Set only around the load, then cleared so later tests in the same process do not see it.
        Environment.SetEnvironmentVariable("CROSSPROMO_URL", url + "api");
        Load("menu");
        Environment.SetEnvironmentVariable("CROSSPROMO_URL", null);
        WaitFor(() => Shows("banner"));
        Click("banner");
        WaitFor(() => Logged("WWW Ok!"));
        Assert.True(Logged("OpenURL " + url + "game"));
        lock (requests)
        {
            // Requests are recorded in arrival order, with the banner lookup first and the
            // postback third; the request between them is not checked.
            Assert.Equal("/api?action=getbanner&api_key=&app_id=0", requests[0]);
            Assert.Equal("/api?action=postback&api_key=&app_id=0", requests[2]);
        }
    }
}
