using System.IO;
using Xunit;

public class DownloadTests : NetworkTest
{
    [Fact]
    public void VideoIsDownloadedAndThenFound()
    {
        StartScene();
        downloader dlVideo = scGame.Get<downloader>();
        ServeFile("data/3.3/101.mp4", new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 });

        Assert.Equal(1, dlVideo.doDownload("101"));
        FramesUntil(() => globals.iDownloadStatus != 0);

        Assert.Equal(1, globals.iDownloadStatus);
        Assert.Equal(10, File.ReadAllBytes(Path.Combine(sDataFolder, "101.mp4")).Length);
        // Once the file is there, both the check and a new download return 2.
        Assert.Equal(2, dlVideo.doDownloadCheck("101"));
        Assert.Equal(2, dlVideo.doDownload("101"));
    }

    [Fact]
    public void MissingVideoFails()
    {
        StartScene();
        scGame.Get<downloader>().doDownload("999");
        FramesUntil(() => globals.iDownloadStatus != 0);

        Assert.Equal(2, globals.iDownloadStatus);
        Assert.False(File.Exists(Path.Combine(sDataFolder, "999.mp4")));
    }

    [Fact]
    public void ProtectedVideoIsSavedWithoutItsHeader()
    {
        StartScene();
        globals.bVideoProtect = true;
        ServeFile("data/3.3/202.dat", new byte[] { 9, 9, 9, 9, 9, 9, 9, 9, 1, 2, 3 });

        scGame.Get<downloader>().doDownload("202");
        FramesUntil(() => globals.iDownloadStatus != 0);

        // The served file has 11 bytes; the first 8 are dropped, so the 3 bytes 1, 2, 3 are saved
        // under the .mp4 name.
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(sDataFolder, "202.mp4")));
    }
}
