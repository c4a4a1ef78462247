/*
 * Covers the help book, outbound links, sounds, ads and the debug panel, each through HostRun
 * scripts checked against printed lines and saved prefs. The ad tests point the host's HTTP_PROXY
 * at a local port. One starts the AdServer build as a child process. The other runs a small
 * TcpListener task that answers two connections. Both servers are shut down after use. FreePort
 * picks an unused loopback port, E escapes text the same way the mailto link is expected to be
 * escaped, and TopBook cuts a screen down to the book list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using static Scripts;

/// <summary>The help book, the contact mail and store links, sounds, the ads and the debug panel.</summary>
public class MiscTests
{
    [Fact]
    public void HelpBookOpensTabsAndPagesTurnAndCloseRunsTheTutorialEndOnce()
    {
        using (var run = new HostRun())
        {
            // Button2 opens the third book. Two next-page taps reach its last page, and one return
            // tap steps back a page.
            string o = run.Play(Scripts.FirstRun + @"tap OuPushHelpButton
screen
tap Button2
tap NextPageButton
tap NextPageButton
screen
tap ReturnPageButton
screen
tap TutorialCloseButton
wait 5
screen
");
            string open = Between(o, "> tap OuPushHelpButton", "> tap Button2");
            // The last line of the book list is the top book's page sprite. On opening it is book
            // 0 page 0, and no return button is shown.
            Assert.EndsWith("[sprite:Book0_Page0]", TopBook(open));
            Assert.DoesNotContain("ReturnPageButton [", open);
            string end = Between(o, "> tap Button2", "> tap ReturnPageButton");
            // On book 2's last page the next button is hidden and the return button shows.
            Assert.EndsWith("[sprite:Book2_Page2]", TopBook(end));
            Assert.DoesNotContain("NextPageButton [", end);
            Assert.Contains("ReturnPageButton [", end);
            string back = Between(o, "> tap ReturnPageButton", "> tap TutorialCloseButton\n> wait 5");
            Assert.EndsWith("[sprite:Book2_Page1]", TopBook(back));
            Assert.Contains("NextPageButton [", back);
            // After closing, the close button must be gone. The tutorial end, seen as the switch
            // to Normal mode, must happen exactly once in the whole output.
            Assert.DoesNotContain("TutorialCloseButton [", Between(o, "> tap TutorialCloseButton\n> wait 5\n> screen", null));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(o, "change game mode.*Normal"));
        }
    }

    [Fact]
    public void ContactMailIsAnEscapedMailtoLinkAndTheStoreAndReviewLinksOpen()
    {
        using (var run = new HostRun())
        {
            // There is no first run here; the help menu is reached straight from the title.
            string o = run.Play("wait 6\ntap OnTapStart\nwait 4\ntap OuPushHelpButton\ntap OpenMailer\ntap AccessStore/OnAccess\ntap AccessReview/OnAccess\n");
            string mail = Between(o, "open url: mailto:", "\n");
            // Subject and body are compared in EscapeDataString form, so the host must produce
            // that same encoding.
            Assert.StartsWith("open url: mailto:contact@example.org?subject=" + E("問い合わせ  Sample Cat Game ver0.1.0") + "&body=" + E("\n\n\n※"), mail);
            // The body also carries the device model and the OS. The next check shows that no raw
            // space is left anywhere in the link.
            Assert.Contains(E(UnityEngine.SystemInfo.deviceModel + " " + UnityEngine.SystemInfo.operatingSystem), mail);
            Assert.DoesNotContain(" ", mail.Substring("open url: ".Length));
            Assert.Contains("open url: https://example.com/store/android", o);
            Assert.Contains("open url: https://example.com/review/android", o);
            // Opening the review link saves a flag.
            Assert.Contains("Review\tstring\tTrue", run.Prefs);
        }
    }

    [Fact]
    public void StartButtonPlaysItsSoundAndStopsTheTitleMusic()
    {
        using (var run = new HostRun())
        {
            string o = run.Play("wait 6\ntap OnTapStart\n");
            // Title music starts during the opening wait, and the start tap plays its sound and
            // stops the music.
            Assert.Contains("music: pet_shop_BGM_01", Between(o, "> wait 6", "> tap OnTapStart"));
            string tap = Between(o, "> tap OnTapStart", null);
            Assert.Contains("sound: po-n_01", tap);
            Assert.Contains("music: stop", tap);
        }
    }

    [Fact]
    public void AdsBannerInterstitialHouseAdNativeAndGoodAdRun()
    {
        // This port is given to the ad server and reused in the host's proxy address.
        int port = FreePort();
        var info = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "AdServer.dll"), "--port", port.ToString() })
            { RedirectStandardOutput = true };
        using (var server = Process.Start(info))
        using (var run = new HostRun())
        {
            try
            {
                // Reading the server's first line blocks until it reports itself up, so the host
                // does not start before it.
                Assert.StartsWith("ad server on", server.StandardOutput.ReadLine());
                string o = run.Play(Scripts.FirstRun + @"tap OnPushLibraryButton
tap CallNendInterstisial
tap OuPushHelpButton
tap ViewPop
screen
look GoToStore
tap GoToStore
screen
look PrText
look ShortText
look AdImage
pause
resume
", env: new Dictionary<string, string> { ["HTTP_PROXY"] = "http://127.0.0.1:" + port });
                // FirstRun's own commands serve as markers: the interstitial loads during the
                // title and the banner shows after start.
                Assert.Contains("ad: interstitial load interstitial-spot", Between(o, "> wait 6", "> tap OnTapStart"));
                Assert.Contains("ad: banner show", Between(o, "> tap OnTapStart", "> type"));
                string draw = Between(o, "> tap OnTouchedHandle", "> tap OnPushTextFrame");
                // During the gacha draw the banner must hide, and the hide must come before it
                // shows again. The draw text is passed as the failure message.
                Assert.True(draw.IndexOf("ad: banner hide") >= 0 && draw.IndexOf("ad: banner hide") < draw.IndexOf("ad: banner show"), draw);
                Assert.Contains("ad: interstitial interstitial-spot", Between(o, "> tap CallNendInterstisial", "> tap OuPushHelpButton"));
                Assert.Contains("HouseAdPop [sprite:HouseAdPop]", Between(o, "> tap ViewPop", "> look"));
                Assert.Contains("texture 320x480", Between(o, "> look GoToStore", "> tap"));
                string store = Between(o, "> tap GoToStore", "> look PrText");
                Assert.Contains("open url: https://store.example/house-ad", store);
                Assert.DoesNotContain("HouseAdPop", store);
                string native = Between(o, "> look PrText", "> pause");
                foreach (string shown in new[] { "\"広告\"", "\"stand-in ad\"", "sprite 1x1" }) Assert.Contains(shown, native);
                // The resume after the pause must show the GoodAd call.
                Assert.Contains("GoodADBrigeON.showGoodAd(", Between(o, "> resume", null));
            }
            finally { server.Kill(); }
        }
    }

    [Fact]
    public void HouseAdWithoutAnAnswerOrWithoutItsImageStaysHidden()
    {
        // A server that answers the ad info with an image link that is not found.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var server = System.Threading.Tasks.Task.Run(() =>
        {
            // Exactly two connections are served, one for the ad info and one for the image
            // request, and then the task ends.
            for (int i = 0; i < 2; i++)
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    // Only the request line is read. A request naming adinfo gets a
                    // comma-separated image and store link; anything else gets an empty 404.
                    bool info = new StreamReader(stream).ReadLine().Contains("adinfo");
                    string body = info ? "http://ads.example/none.png,https://store.example/house-ad" : "";
                    byte[] answer = System.Text.Encoding.ASCII.GetBytes((info ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                        + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
                    stream.Write(answer, 0, answer.Length);
                }
        });
        // The first run uses a port with no listener, so the ad info never arrives. The second
        // uses this server, whose image link returns 404. In both runs ViewPop must show and the
        // house ad must not.
        foreach (int port in new[] { FreePort(), ((IPEndPoint)listener.LocalEndpoint).Port })
            using (var run = new HostRun())
            {
                string o = run.Play(Scripts.FirstRun + "tap OuPushHelpButton\ntap ViewPop\nscreen\n",
                    env: new Dictionary<string, string> { ["HTTP_PROXY"] = "http://127.0.0.1:" + port });
                Assert.Contains("ViewPop [sprite", o);
                Assert.DoesNotContain("HouseAdPop", o);
            }
        // The server task must finish its two connections within five seconds.
        Assert.True(server.Wait(5000));
        listener.Stop();
    }

    [Fact]
    public void DebugPanelSetsTheRoomsGaugesItemsAndMoneyShownAndSaved()
    {
        using (var run = new HostRun())
        {
            // Room 0 is picked; hunger goes to max and lovery to zero; every food goes to max and
            // then food 1 to zero; money goes to max. The eat screen shows these values, and then
            // the foods, toys and money are changed again.
            string o = run.Play(Scripts.FirstRun + @"pick RoomListBox 0
tap DebugHungrySetting/OnPushToMaxButton
tap DebugLoverySetting/OnPushToZeroButton
tap DebugItemFoodSetting/OnPushAllMaxButtn
pick FoodListBox 1
tap DebugItemFoodSetting/OnPushToZeroButton
tap DebugMoney/OnPushToMaxButton
wait 1
tap OnPushEatButton
screen
tap DebugItemFoodSetting/OnPushAllResetButton
pick FoodListBox 3
tap DebugItemFoodSetting/OnPushToMaxButton
tap DebugItemToySetting/OnPushAllMaxButtn
pick ToyListBox 2
tap DebugItemToySetting/OnPushToZeroButton
tap DebugMoney/OnPushToZeroButton
");
            string shown = Between(o, "> tap OnPushEatButton", "> tap DebugItemFoodSetting/OnPushAllResetButton");
            // The gauge reads full on screen while the save holds 0.99 for it.
            Assert.Contains("HungryGauge [sprite:HungryGauge] fill=1\n", shown);
            Assert.Contains("LoveryGauge [sprite:LoveryGauge] fill=0\n", shown);
            Assert.Contains("Name \"うなぎの蒲焼\"\n            Count \"99\"", shown);
            Assert.Contains("Name \"缶詰\"\n            Count \"0\"", shown);
            Assert.Contains("MoneyText \"9,999,999\"", shown);
            string prefs = run.Prefs;
            // The second half resets the foods, then maxes food 3; it maxes all toys, then zeroes
            // toy 2; it zeroes the money. So food 4 ends at 0, food 3 at 99, toy 5 owned and toy 2
            // not.
            foreach (string line in new[] { "HungryValue_0\tfloat\t0.99", "LoveryValue_0\tfloat\t0\n", "PossessionFood_0_4\tint\t0\n",
                "PossessionFood_0_3\tint\t99\n", "BuyToy_0_5\tint\t1\n", "BuyToy_0_2\tint\t0\n", "MoneyData\tstring\t0\n" })
                Assert.Contains(line, prefs);
        }
    }

    static string E(string s) { return Uri.EscapeDataString(s); }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free port. The listener is stopped again so the caller can
        // bind that port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Ends with the top book's page.</summary>
    static string TopBook(string screen)
    {
        // The book list sits between the Books header and Button0. Trimming its end leaves the top
        // book's page sprite as the last text.
        return Between(screen, "Books\n", "Button0").TrimEnd();
    }
}
