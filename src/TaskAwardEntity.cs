/*
 * Reward amounts in cash and points for a task, returned by QueryAward.
 */
using LitJson;
using UnityEngine;


    public class TaskAwardEntity
    {
        public string userId;
        public string taskCode;
        public string taskDesc;
        public int cashAmount;
        public int pointSum;

    }
