/*
 * Keeps its own copy of an array and returns freshly shuffled copies as arrays or lists, so the
 * stored order never changes.
 */
using System;
using System.Collections.Generic;

public class MyRandom<T>
{
    private T[] item;

    public MyRandom(T[] obj)
    {
        this.item = new T[obj.Length];
        for (int i = 0; i < obj.Length; i++)
        {
            this.item[i] = obj[i];
        }
    }

    //获取泛型类中的T类型
    public Type ShowType()
    {
        return typeof(T);
    }

    public T[] GetItems()
    {
        // Returns the stored array itself, so a caller's changes also change what later shuffles
        // start from.
        return this.item;
    }

    //打乱数组中的项目
    //return:一个打乱了的数组
    public T[] GetDisruptedItems()
    {
        T[] tmpObj = new T[this.item.Length];
        for (int i = 0; i < tmpObj.Length; i++)
        {
            tmpObj[i] = this.item[i];
        }

        // With fewer than two items the distinct-index loop below could never end, because b would
        // always equal a.
        if (tmpObj.Length < 2)
        {
            return tmpObj;
        }

        //交换足够多的次数
        Random rd = new Random(Guid.NewGuid().GetHashCode());
        // The seed comes from a new Guid's hash, so instances created at the same moment don't
        // share a sequence. The loop then swaps two different positions once per item.
        for (int i = 0; i < tmpObj.Length; i++)
        {
            //随机生成两个索引位置
            int a = rd.Next(0, tmpObj.Length);
            int b = 0;
            do
            {
                b = rd.Next(0, tmpObj.Length);
            } while (b == a);

            //交换项
            T tmp = tmpObj[a];
            tmpObj[a] = tmpObj[b];
            tmpObj[b] = tmp;
        }

        return tmpObj;
    }

    public List<T> GetDisruptedItemsList()
    {
        T[] datas = this.GetDisruptedItems();
        List<T> list = new List<T>();
        list.AddRange(datas);
        return list;
    }
}
