/*
 * Shared response fields; isCorrect accepts only code 200, and content carries the server message.
 */
using UnityEngine;


    public class RespBase 
   {
    public int code;
    public string content;
    public string sign;

    public bool isCorrect()
    {
        return code == 200;
    }
    }
