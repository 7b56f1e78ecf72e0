/*
 * Checks the start-up version check and bundle scene loading against files written into the test's
 * content folder. After the first Play.Start, Player.Start is called directly rather than
 * Play.Start, which would point persistentDataPath at a new folder, so the stored version carries
 * over between starts.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void VersionCheckStoresOnlyANewerVersionAndAlwaysOpensTheMap()
    {
        Assert.StartsWith("[SceneDaDiTu]", Play.Start("3"));
        string stored = Path.Combine(Application.persistentDataPath, "version.txt");
        Assert.Equal("3", File.ReadAllText(stored));

        string contentDir = new System.Uri(Play.Content).LocalPath;
        // A lower content version and an unreachable server must both leave the stored "3"
        // untouched while still opening SceneDaDiTu.
        File.WriteAllText(Path.Combine(contentDir, "AssetBundles", "version.txt"), "2");
        Assert.StartsWith("[SceneDaDiTu]", Player.Start(Play.Content));
        Assert.Equal("3", File.ReadAllText(stored));

        Assert.StartsWith("[SceneDaDiTu]", Player.Start("file:///no/such/server"));
        Assert.Equal("3", File.ReadAllText(stored));
    }

    [Fact]
    public void ABundleSceneIsDownloadedBeforeItOpensAndBackSceneReturns()
    {
        Play.Start();
        string contentDir = new System.Uri(Play.Content).LocalPath;
        File.WriteAllText(Path.Combine(contentDir, "AssetBundles", "SceneGeZiBaJie"), "bundle");
        SceneLoading.setAssetBundleSceneNames(new[] { "SceneGeZiBaJie" }, Play.Content);
        SceneLoading.OpenScene("SceneGeZiBaJie");
        // The local copy must exist as soon as OpenScene returns, before any wait lets the scene
        // itself open.
        Assert.Equal("bundle", File.ReadAllText(SceneLoading.getLocalPath("SceneGeZiBaJie")));
        Assert.StartsWith("[SceneGeZiBaJie]", Play.Do("wait 0"));
        SceneLoading.backScene();
        Assert.StartsWith("[SceneDaDiTu]", Play.Do("wait 0"));
    }
}
