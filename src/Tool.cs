/*
 * Reports whether a string parses as an int. Null, empty, non-numeric or out-of-range text throws
 * inside int.Parse, and the catch turns that into false.
 */
using UnityEngine;

public class Tool
{

    /// <summary>
    /// 判断是否是整数
    /// </summary>
    /// <param name="val">string类型的字符串</param>
    /// <returns></returns>
    public static bool IsInteger(string val)
    {
        try
        {
            int.Parse(val);
            return true;
        }
        catch (System.Exception)
        {
            return false;
        }
    }
}
