/*
 * Runs photo mode in Level1 with the console captured. Opening it stops time, and Capture then
 * Save write a PNG whose path follows the localized "Saved" text. A second Save writes nothing,
 * Share logs an intent for the file and Exit restores time.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PhotoTests
{
    [Fact]
    public void CaptureSavesAScreenSizedPngOnceSharesItAndExitRestoresTime()
    {
        StandIn.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Level1");
        StandIn.Frame();
        TextWriter stdout = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Program.Execute("click PhotoMode ButtonShare");
            Assert.Equal(0f, Time.timeScale);
            Program.Execute("click PhotoMode Capture");
            Program.Execute("click PhotoMode Save");
            string text = StandIn.Find("Feedback Label").GetComponent<UILabel>().text;
            string saved = Localization.Get("Saved") + " ";
            Assert.StartsWith(saved, text);
            string path = text.Substring(saved.Length);
            byte[] png = File.ReadAllBytes(path);
            File.Delete(path);
            // A PNG file starts with one byte and then "PNG"; its header chunk holds the width at
            // byte 16 and the height at byte 20, both big-endian, and both must match the screen.
            Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
            Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
            Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));

            Program.Execute("click PhotoMode Save");
            // The file was deleted above, so its absence shows the second Save did not write
            // again.
            Assert.False(File.Exists(path));
            Program.Execute("click PhotoMode Share");
            Program.Execute("click PhotoMode Exit");
            Assert.Equal(1f, Time.timeScale);
            string run = log.ToString();
            // Splitting on the text gives one more piece than its count, so the result shows two
            // tweens, one for each save.
            Assert.Equal(2, run.Split("tween Feedback Label forward").Length - 1);
            Assert.Contains("parse(\"file://" + path + "\")", run);
            Assert.Contains("setType(\"image/png\")", run);
            Assert.Contains("startActivity", run);
        }
        finally
        {
            Console.SetOut(stdout);
            // Restores the console and quits even when an assertion fails.
            StandIn.Quit();
        }
    }
}
