/// <summary>
/// 配置: SceneIndex is the area that SceneSuYingQu opens at.
/// </summary>
public class ConfigManager
{
    public static int SceneIndex;
}
