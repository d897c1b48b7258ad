/*
 * Reimplements common LINQ operators as extension methods over List, arrays and IEnumerable, using
 * plain loops, and adds list construction and in-place shuffling. Most helpers treat a null source
 * as empty and return a new list or default instead of throwing. IsNullOrCountZero also counts a
 * null first element as empty, so the parameterless FirstOrDefaultNoLinq returns default for it.
 */
using System.Collections.Generic;
using System;

public static class GenelicList_Ext
{
	public static List<T> ToListEx<T>(this IEnumerable<T> source)
	{
		List<T> dst = new List<T>();
		// Null entries are skipped only for reference types; value types, including nullable
		// structs, are copied as they are. Any exception during enumeration ends the copy and
		// returns what was gathered so far.
		bool isSrcClass = typeof(T).IsClass;
		try
		{
			foreach (T s in source)
			{
				if (isSrcClass && s == null)
				{
					continue;
				}
				dst.Add(s);
			}
		}
		catch { }
		return dst;
	}
	/// <summary>
	/// Null source items are skipped before either selector runs. A null element is kept only when
	/// isElementNullOk is true or TElement is a value type, and null keys of reference type are
	/// dropped. A duplicate key makes Add throw, and the empty catch then returns the entries added
	/// before it.
	/// </summary>
	public static Dictionary<TKey, TElement> ToDictionaryEx<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, bool isElementNullOk)
	{
		Dictionary<TKey, TElement> dst = new Dictionary<TKey, TElement>();

		// エラーチェック
		bool isSrcKeyClass = typeof(TKey).IsClass;
		bool isSrcEleClass = typeof(TElement).IsClass;
		try
		{
			foreach (TSource s in source)
			{
				if (s == null)
				{
					continue;
				}
				TElement e = elementSelector(s);
				TKey k = keySelector(s);
				if (isElementNullOk || !isSrcEleClass || e != null)
				{
					if (isSrcKeyClass && k == null)
					{
						continue;
					}
					dst.Add(k, e);
				}
			}
		}
		catch { }
		return dst;
	}

	/// <summary>
	/// Same filtering and duplicate-key behaviour as ToDictionaryEx, restricted to a List source.
	/// </summary>
	public static Dictionary<TKey, TElement> ToDictionaryNoLinq<TSourceKey, TKey, TElement>(this List<TSourceKey> source, Func<TSourceKey, TKey> keySelector, Func<TSourceKey, TElement> elementSelector, bool isElementNullOk)
	{
		Dictionary<TKey, TElement> dst = new Dictionary<TKey, TElement>();

		// エラーチェック
		bool isSrcKeyClass = typeof(TKey).IsClass;
		bool isSrcEleClass = typeof(TElement).IsClass;
		try
		{
			foreach (TSourceKey s in source)
			{
				if (s == null)
				{
					continue;
				}
				TElement e = elementSelector(s);
				TKey k = keySelector(s);
				if (isElementNullOk || !isSrcEleClass || e != null)
				{
					if (isSrcKeyClass && k == null)
					{
						continue;
					}
					dst.Add(k, e);
				}
			}
		}
		catch { }
		return dst;
	}
	/// <summary>
	/// The first element seeds the result, and later values replace it only when strictly greater,
	/// so ties keep the earlier one. For values 3, 7, 7, 2 the result is the first 7. An empty or
	/// null list returns default(TDst).
	/// </summary>
	public static TDst MaxNoLinq<TSource, TDst>(this List<TSource> sourceList, Func<TSource, TDst> selector)
		where TDst : IComparable<TDst>
	{
		if (sourceList == null)
		{
			return default;
		}
		TDst ret = default;
		bool isFirst = true;
		foreach (TSource li in sourceList)
		{
			var current = selector(li);
			if (isFirst)
			{
				ret = current;
				isFirst = false;
			}
			else if (ret.CompareTo(current) < 0)
			{
				ret = current;
			}
		}
		return ret;
	}
	public static TDst MaxNoLinq<TSource, TDst>(this TSource[] sourceList, Func<TSource, TDst> selector)
	where TDst : IComparable<TDst>
	{
		if (sourceList == null)
		{
			return default;
		}
		TDst ret = default;
		bool isFirst = true;
		foreach (TSource li in sourceList)
		{
			TDst current = selector(li);
			if (isFirst)
			{
				ret = current;
				isFirst = false;
			}
			else if (ret.CompareTo(current) < 0)
			{
				ret = current;
			}
		}
		return ret;
	}

	/// <summary>
	/// Mirrors MaxNoLinq: a value replaces the result only when strictly smaller, and an empty or
	/// null list returns default.
	/// </summary>
	public static TDst MinNoLinq<TSource, TDst>(this List<TSource> sourceList, Func<TSource, TDst> selector)
		where TDst : IComparable<TDst>
	{
		if (sourceList == null)
		{
			return default;
		}
		TDst ret = default;
		bool isFirst = true;
		foreach (TSource li in sourceList)
		{
			TDst current = selector(li);
			if (isFirst)
			{
				ret = current;
				isFirst = false;
			}
			else if (ret.CompareTo(current) > 0)
			{
				ret = current;
			}
		}
		return ret;
	}
	public static TDst MinNoLinq<TSource, TDst>(this TSource[] sourceList, Func<TSource, TDst> selector)
	where TDst : IComparable<TDst>
	{
		if (sourceList == null)
		{
			return default;
		}
		TDst ret = default;
		bool isFirst = true;
		foreach (TSource li in sourceList)
		{
			TDst current = selector(li);
			if (isFirst)
			{
				ret = current;
				isFirst = false;
			}
			else if (ret.CompareTo(current) > 0)
			{
				ret = current;
			}
		}
		return ret;
	}

	/// <summary>
	/// 与えられた条件を満たす最初の要素を返します。ソースが null の場合、またはどの要素も条件を満たさない場合は default を返します。
	/// </summary>
	public static TSource FirstOrDefaultNoLinq<TSource>(this List<TSource> sourceList, Predicate<TSource> predicate)
	{
		if (sourceList == null)
		{
			return default;
		}

		for (int i = 0; i < sourceList.Count; i++)
		{
			if (predicate(sourceList[i]))
			{
				return sourceList[i];
			}
		}
		return default;
	}

    public static TSource FirstOrDefaultNoLinq<TSource>(this List<TSource> sourceList)
    {
        if (sourceList.IsNullOrCountZero())
        {
            return default;
        }
		return sourceList[0];
	}

	public static bool AnyNoLinq<TSource>(this List<TSource> sourceList, Predicate<TSource> predicate)
	{
		if (sourceList == null)
		{
			return false;
		}
		for (int i = 0; i < sourceList.Count; i++)
		{
			if(predicate(sourceList[i]))
			{
				return true;
			}
		}
		return false;
	}

	public static int CountNoLinq<TSource>(this List<TSource> sourceList, Predicate<TSource> predicate)
	{
		int ret = 0;
		if (sourceList == null)
		{
			return ret;
		}
		for (int i = 0; i < sourceList.Count; i++)
		{
			if (predicate(sourceList[i]))
			{
				ret++;
			}
		}
		return ret;
	}

	public static List<TSource> WhereNoLinq<TSource>(this List<TSource> sourceList, Predicate<TSource> predicate)
	{
		List<TSource> retValue = new List<TSource>();
		if (sourceList == null)
		{
			return retValue;
		}
		for (int i = 0; i < sourceList.Count; i++)
		{
			if (predicate(sourceList[i]))
			{
				retValue.Add(sourceList[i]);
			}
		}
		return retValue;
	}

	/// <summary>
	/// Sorts a copy, so the source list is left untouched. List.Sort is not stable, so items with
	/// equal keys may come out in any order. The selector runs twice per comparison.
	/// </summary>
	public static List<TSource> OrderByNoLinq<TSource, TDst>(this List<TSource> sourceList, Func<TSource, TDst> predicate)
		where TDst : IComparable<TDst>
	{
		if (sourceList == null)
		{
			return new List<TSource>();
		}
		List<TSource> retValue = new List<TSource>(sourceList);
		retValue.Sort((a, b) => predicate(a).CompareTo(predicate(b)));
		return retValue;
	}
	public static List<TSource> OrderByDescendingNoLinq<TSource, TDst>(this List<TSource> sourceList, Func<TSource, TDst> predicate)
	where TDst : IComparable<TDst>	{
		if(sourceList == null)
		{
			return new List<TSource>();
		}
		List<TSource> retValue = new List<TSource>(sourceList);
		retValue.Sort((a, b) => predicate(b).CompareTo(predicate(a)));
		return retValue;
	}

	public static List<TDst> SelectNoLinq<TSource, TDst>(this List<TSource> sourceList, Func<TSource, TDst> predicate)
	{
		List<TDst> retValue = new List<TDst>();
		if (sourceList == null)
		{
			return retValue;
		}
		for (int i = 0; i < sourceList.Count; i++)
		{
			retValue.Add(predicate(sourceList[i]));
		}
		return retValue;
	}

	/// <summary>
	/// The remaining count drops once per copied item. Taking 2 from [a, b, c] yields [a, b], and a
	/// count larger than the list copies all of it.
	/// </summary>
	public static List<TSource> TakeNoLinq<TSource>(this List<TSource> sourceList, int count)
	{
		List<TSource> retValue = new List<TSource>();
		if (sourceList == null || count <= 0)
		{
			return retValue;
		}
		for (int i = 0; i < sourceList.Count; i++)
		{
			retValue.Add(sourceList[i]);
			count--;
			if (count == 0)
			{
				break;
			}
		}
		return retValue;
	}

	/// <summary>
	/// Takes the head of a working copy, removes every later element equal to it, and keeps the
	/// head. The first occurrence is kept and input order is preserved: [1, 2, 1, 3, 2] becomes [1,
	/// 2, 3]. Cost grows with the square of the length.
	/// </summary>
	public static List<TSource> DistinctNoLinq<TSource>(this List<TSource> sourceList)
	{
		List<TSource> retValue = new List<TSource>();
		if (sourceList == null)
		{
			return retValue;
		}
		List<TSource> workList = new List<TSource>(sourceList);

		while (workList.Count > 0)
		{
			TSource oneSource = workList[0];
			workList.RemoveAt(0);
			int removeIndex = workList.FindIndex(li => Equals(li, oneSource) == true);
			while (removeIndex != -1)
			{
				workList.RemoveAt(removeIndex);
				removeIndex = workList.FindIndex(li => Equals(li, oneSource) == true);
			}

			retValue.Add(oneSource);
		}

		return retValue;
	}

	/// <summary>
	/// The same first-occurrence removal as above, but equality is decided by predicate(kept,
	/// candidate) and the loop runs until the working list is empty.
	/// </summary>
	public static List<TSource> DistinctNoLinq<TSource>(this List<TSource> sourceList, Func<TSource, TSource, bool> predicate)
	{
		List<TSource> retValue = new List<TSource>();
		if (sourceList == null)
		{
			return retValue;
		}
		List<TSource> workList = new List<TSource>(sourceList);

		while (workList.Count > 0)
		{
			TSource oneSource = workList[0];
			workList.RemoveAt(0);
			int removeIndex = workList.FindIndex(li => predicate(oneSource, li) == true);
			while (removeIndex != -1)
			{
				workList.RemoveAt(removeIndex);
				removeIndex = workList.FindIndex(li => predicate(oneSource, li) == true);
			}

			retValue.Add(oneSource);
		}

		return retValue;
	}

	public static List<TDst> CastNoLinq<TSource, TDst>(this List<TSource> sourceList)
	{
		if (sourceList == null)
		{
			return new List<TDst>();
		}
		List<TDst> retValue = new List<TDst>(sourceList.Count);
		try
		{
			for (int i = 0; i < sourceList.Count; i++)
			{
				// Casting through object allows only reference conversions or unboxing to the
				// exact type, so int to long throws. Any failed cast discards everything and
				// returns an empty list.
				retValue.Add((TDst)(object)sourceList[i]);
			}
		}
		catch
		{
			return new List<TDst>();
		}
		return retValue;
	}
	/// <summary>
	/// Mutates the list in place. Each position is swapped with itself or a later index drawn from
	/// CRandom.Inst, so every order is equally likely.
	/// </summary>
	public static void Shuffle<T>(this List<T> sourceList)
	{
		//  完全シャッフルの場合
		for (int i = 0; i < sourceList.Count; i++)
		{
			//  ランダムな移動先を作る
			T temp = sourceList[i];
			int index = CRandom.Inst.Next(i, sourceList.Count - 1);
			sourceList[i] = sourceList[index];
			sourceList[index] = temp;
		}
	}

	public static List<T> Create<T>(T y)
	{
		List<T> result = new List<T>();
		result.Add(y);
		return result;
	}
	public static List<T> Create<T>(T y, int capacity)
	{
		List<T> result = new List<T>(capacity);
		result.Add(y);
		return result;
	}
	public static List<T> Create<T>(this List<T> x, T y)
	{
		List<T> result = new List<T>();
		result.Add(y);
		return result;
	}

	/// <summary>
	/// リストがヌルか、0カウントならtrueを返す
	/// </summary>
	public static bool IsNullOrCountZero<T>(this List<T> x)
	{
		// Also true when the first element is null, even if later elements are not.
		if (x == null || x.Count == 0 || x[0] == null)
			return true;
		return false;
	}
}
