/*
 * Enumerates every true/false assignment over a fixed number of positions, 2^n arrays in all,
 * ordered by how many positions are true: all false first, then every arrangement with one true,
 * then two, and so on, with all true last. GetCombination drives a recursive pair of helpers over
 * one shared List<bool>: moveManyPos fixes all but the last true position and movePos slides the
 * last one. Each helper sets a position, yields, then resets it, and every yielded state is copied
 * out with ToArray.
 */
using System;
using System.Collections.Generic;

namespace KeyboardHookNet
{
    /// <summary>
    /// 组合数生成器
    /// 例如，求4个元素的全部组合：
    /// IEnumerator<bool[]> it = new BinaryCombination(4).GetEnumerator();
    /// while(it.MoveNext()){
    ///     bool[] list = it.Current;
    ///     //4个元素的全部组合依次存在list中
    /// }
    /// </summary>
    public class BinaryCombination
    {
        /// <summary>
        /// Number of positions; 0 yields no arrays at all.
        /// </summary>
        int num;
        /// <summary>
        /// 组合数生成器
        /// 例如，求4个元素的全部组合：
        /// IEnumerator<bool[]> it = new BinaryCombination(4).GetEnumerator();
        /// while(it.MoveNext()){
        ///     bool[] list = it.Current;
        ///     //4个元素的全部组合依次存在list中
        /// }
        /// </summary>
        /// <param name="num">组合数生成器的元素数量</param>
        public BinaryCombination(int num)
        {
            // A negative count is stored as 0 rather than rejected, so it gives an empty
            // enumeration.
            if (num < 0)
            {
                this.num = 0;
                return;
            }
            this.num = num;
        }

        /// <summary>
        /// 获取列举器
        /// 例如，求4个元素的全部组合：
        /// IEnumerator<bool[]> it = new BinaryCombination(4).GetEnumerator();
        /// while(it.MoveNext()){
        ///     bool[] list = it.Current;
        ///     //4个元素的全部组合依次存在list中
        /// }
        /// </summary>
        /// <returns>组合的列举器</returns>
        public IEnumerator<bool[]> GetEnumerator()
        {
            // A public GetEnumerator is enough for C# foreach to walk an instance directly, which
            // is how KeyboardHook iterates it.
            foreach (bool[] k in GetCombination())
            {
                yield return k;
            }
        }

        /// <summary>
        /// 获取组合
        /// </summary>
        public IEnumerable<bool[]> GetCombination()
        {
            if (num == 0)
            {
                yield break;
            }
            List<bool> list = new List<bool>();
            for (int arg = 0; arg < num; arg++)
            {
                list.Add(false);
            }
            // ToArray copies are needed because the helpers hand back the same list object and
            // keep changing it after each yield.
            yield return list.ToArray();
            // j counts the true positions in this pass, from 1 to num-1, since 0 and num are
            // yielded around the loop. For num = 3: FFF; j=1 gives TFF, FTF, FFT; j=2 gives TTF,
            // TFT, FTT; then TTT, 8 arrays.
            for (int j = 1; j < list.Count; j++)
            {
                IEnumerable<List<bool>> enumerable = moveManyPos(list, j, 0, list.Count);
                foreach (List<bool> item in enumerable)
                {
                    List<bool> item2 = item;
                    yield return item2.ToArray();
                }
            }
            for (int i = 0; i < num; i++)
            {
                list[i] = true;
            }
            yield return list.ToArray();
        }

        /// <summary>
        /// Sets num positions true within [begin, end) by fixing one true at begin+i, recursing for
        /// the remaining num-1 to its right, then clearing it. The bound begin+i+num-1 &lt; end
        /// leaves room for the num-1 positions still to be placed.
        /// </summary>
        private IEnumerable<List<bool>> moveManyPos(List<bool> list, int num, int begin, int end)
        {
            if (num == 1)
            {
                IEnumerable<List<bool>> enumerable = movePos(list, begin, end);
                foreach (List<bool> item in enumerable)
                {
                    List<bool> item2 = item;
                    yield return item2;
                }
                yield break;
            }
            for (int i = 0; i + begin + num - 1 < end; i++)
            {
                list[begin + i] = true;
                IEnumerable<List<bool>> enumerable = moveManyPos(list, num - 1, begin + 1 + i, end);
                foreach (List<bool> item in enumerable)
                {
                    List<bool> item2 = item;
                    yield return item2;
                }
                list[begin + i] = false;
            }
        }

        /// <summary>
        /// Base case: with one true left, it slides that true across each index from begin to
        /// end-1. Each position is set before the yield and cleared after resuming, so the caller
        /// gets the list back as it was.
        /// </summary>
        private IEnumerable<List<bool>> movePos(List<bool> list, int begin, int end)
        {
            // When begin is the last index, only that one placement exists.
            if (begin + 1 == list.Count)
            {
                list[begin] = true;
                yield return list;
                list[begin] = false;
                yield break;
            }
            while (begin < end)
            {
                list[begin] = true;
                yield return list;
                list[begin] = false;
                begin++;
            }
        }
    }
}
