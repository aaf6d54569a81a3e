/*
 * Response for exchange records that carries its record list directly as data and passes when code
 * is 200.
 */
using System.Collections.Generic;
using UnityEngine;


    public class QueryGoodTransEntity : RespBase
   {
       public List<GoodTransEntity> data;

       public new bool isCorrect()
       {
           return code == 200;
       }
    }
