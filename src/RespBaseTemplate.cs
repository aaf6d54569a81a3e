/*
 * Generic envelope that adds a typed data field to RespBase.
 */
using UnityEngine;


    public class RespBaseTemplate<T> : RespBase
   {
        public T data;
    }
