/*
 * Routes JSON conversion through IJsonConvetor, whose implementers do their own serialising.
 */
using UnityEngine;

public class XJsonUtility
{
    public interface IJsonConvetor
    {
        string ToJsonString();
        void ToObject(string jsonString);
    };
    
    public static string ToJsonString(IJsonConvetor jc)
    {
        return jc.ToJsonString();
    }
    
    public static T ToObject<T>(string jsonString) where T : IJsonConvetor, new() 
    {
        // Requires a parameterless constructor; the new instance fills itself from the string.
        T t = new T();
        t.ToObject(jsonString);
        
        return t;
    }
}
