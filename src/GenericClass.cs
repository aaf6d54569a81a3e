using UnityEngine;

/// <summary>
/// 泛型工具类
/// </summary>
/// <typeparam name="T"></typeparam>
[System.SerializableAttribute]
public class GenericClass<T>
{
    /// <summary>
    /// A single serialized field of type T.
    /// </summary>
    public T someField;
}
