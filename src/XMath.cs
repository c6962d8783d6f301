/*
 * Random helpers that draw while avoiding given values or repeats, plus direction tests around an
 * up axis and an in-place list shuffle. UnityEngine.Random.Range with int arguments excludes its
 * max, which the integer helpers rely on.
 */
using UnityEngine;
using System.Collections.Generic;

public static class XMath
{
	//exclusic배열에 없는 값(예외값)
	public static int RandomRangeExclusive(int[] numbers, int[] exclusic)
	{
		// Starts at a random index and walks forward, wrapping, to the first value not in
		// exclusic; returns -1 once it comes back to the start with every value excluded.
		int tIndex = UnityEngine.Random.Range(0, numbers.Length);
		int rValue = numbers[tIndex];
		int oldIndex = tIndex;
		
		while(true)
		{
			bool success = true;
			foreach(int num in exclusic)
			{
				if(rValue == num)
					success = false;
			}
			
			if(success)
			{
				return rValue;
			}
			else
			{
				if(tIndex + 1 >= numbers.Length)
					tIndex = 0;
				else
					++tIndex;		
				
				if(oldIndex == tIndex)
					return -1;
				else
				   rValue = numbers[tIndex];
			}
		}		
	}
	
	public static int RandomRangeExclusive(int min, int max, int exc)
	{
		int value = UnityEngine.Random.Range(min, max);
		
		// Only one step is taken: with min 0, max 5 and exc 4, a draw of 4 wraps to 0.
		if(value == exc)
		{
			if(value + 1 >= max)
				value = min;
			else
				++value;
		}
		
		return value;
	}
	
	public static int RandomRangeExclusive(int min, int max, int[] exclusic)
	{
		List<int> numbers = new List<int>();
		
		for(int i = min; i < max; ++i)
		{
			numbers.Add(i);
		}
		
		return RandomRangeExclusive(numbers.ToArray(), exclusic);
	}
	
    public static int[] RandomRange(int min, int max, int count)//count개 만큼 중복 안되게 반환
    {
        List<int> ret = new List<int>();
        
        // Equal bounds give count copies of min; otherwise values are redrawn until unused, so the
        // range must hold at least count values.
        if(min == max)
        {
            for(int i = 0; i < count; ++i)
                ret.Add(min);
        }
        else
        {        
            for(int i = 0; i < count; ++i)
            {
                int value;
                do
                {
                    value = UnityEngine.Random.Range(min, max);
                }
                while(ret.IndexOf(value) != -1);
                ret.Add(value);
            }
        }
        
        return ret.ToArray();
    }
    
    /// <summary>
    /// fwd 기준 targetDir의 회전 방향 부호(1, -1, 0) 반환
    /// </summary>
    public static float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
    {
        Vector3 perp = Vector3.Cross(fwd, targetDir);
        float dir = Vector3.Dot(perp, up);
        if (dir > 0f) {
            return 1f;
        } else if (dir < 0f) {
            return -1f;
        } else {
            return 0f;
        }
    }
    
    /// <summary>
    /// 360도 사이에서의 Y축 방향각(시계방향(cw/방위각) 기준 각도) 반환
    /// </summary>
    public static float ContAngle(Vector3 fwd, Vector3 targetDir, Vector3 upDir)
    {
        // Vector3.Angle only gives 0 to 180, so the sign from AngleDir extends it. With up (0,1,0)
        // and fwd (0,0,1), target (1,0,0) gives 90 and target (-1,0,0) gives 270, clockwise seen
        // from above; a target straight behind gives 180.
        float angle = Vector3.Angle(fwd, targetDir);
        float dir = AngleDir(fwd, targetDir, upDir);
        
        if(dir == -1f)
            return 360 - angle;

        return angle;
    }
	
	#region IList extension methods
	public static void Shuffle<T>(this IList<T> list)
	{
	    int n = list.Count;
        
	    while (n > 1)
	    {
	        n--;
	        // Range excludes its max, so n + 1 lets an element stay in its own slot. This is the
	        // Fisher-Yates uniform shuffle.
	        int k = UnityEngine.Random.Range(0,n + 1);
	        T value = list[k];
	        list[k] = list[n];
	        list[n] = value;
	    }
	}
	#endregion
}
