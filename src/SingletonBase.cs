/// <summary>
/// 单例基类: Instance is made on first use.
/// </summary>
public class SingletonBase<T> where T : class, new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
