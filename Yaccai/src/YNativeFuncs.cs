using System;
using System.Collections;

namespace Yaccai
{
	/// <summary>
	/// These are the .NET versions of the native functions
	/// like ArrayOperatorSubscript and ObjectObject_0
	/// ArrayOperatorSubscript is used in implementing arrays
	/// </summary>
	internal class YNativeFuncs
	{
		/// <summary>
		/// Nothing
		/// </summary>
		public YNativeFuncs()
		{
		}

		public static void Write(YaccaiVal args)
		{
			return;
		}

		/// <summary>
		/// This, of course is the native Yaccai '+' function used for all string adding
		/// MSIL has its limitation, which necessitates the explicit add function for all the basic types
		/// </summary>
		public static string StringOperatorPlus(string str1, System.Object str2)
		{
			// A null str2 throws here.
			return str1 + str2.ToString();
		}

		/// <summary>
		/// An addition to the native set of constructors in the Object class
		/// The constructors are called using the newly constructed YObject as the thisVal
		/// </summary>
		public static YaccaiVal ObjectObject_0(System.Object thisVal)
		{
			return NativeObjects.YObject();
		}

		/// <summary>
		/// One native constructor of the Array class
		/// </summary>
		public static YaccaiVal ArrayArray_0(YObject thisVal)
		{
			YObject arrayObj = thisVal;
			// Add throws if the object already has "2contents" or "Length".
			arrayObj.m_instanceVars.Add("2contents", new ArrayList());
			arrayObj.m_instanceVars.Add("Length", new YaccaiVal(YaccaiType.INT, 0));
			return new YaccaiVal(YaccaiType.VOID, null);
		}

		/// <summary>
		/// When we know the size of an array beforehand
		/// </summary>
		public static YaccaiVal ArrayArray_1(YObject thisVal, int n)
		{
			YObject arrayObj = thisVal;
			// The array starts with n null elements.
			ArrayList arrList = new ArrayList(n);
			for (int i = 0; i < n; i++)
				arrList.Add(new YaccaiVal(YaccaiType.NULL, null));
			
			arrayObj.m_instanceVars.Add("2contents", arrList); 
			arrayObj.m_instanceVars.Add("Length", new YaccaiVal(YaccaiType.INT, n));

			return new YaccaiVal(YaccaiType.VOID, null);

		}

		/// <summary>
		/// This is necessary when creating an Array "literal", such as {1, 2, 3, 4}
		/// </summary>
		public static YaccaiVal CreateYArrayFromArrList(ArrayList arrList)
		{
			YClass arrClass = (YClass)NativeObjects.YArrayClass().m_contents;
			Hashtable instVars = new Hashtable();
			// A literal {1, 2, 3} gives Length 3, taken from arrList.Count.
			instVars.Add("2contents", arrList);
			instVars.Add("Length", new YaccaiVal(YaccaiType.INT, arrList.Count));
			// We need to count Object too because this is only called in the Runtime
			// where only the full hierarchy is needed
			// i.e. when this class_val is called in NATIVE mode it doesn't have to check whether or not it is a primitive type
			ArrayList ancestors = new ArrayList();
			// The ancestor list holds the Object class so the full hierarchy is present without a
			// primitive-type check.
			ancestors.Add(NativeObjects.YObject());
			YObject arrObj = new YObject(arrClass, instVars, ancestors);
			return new YaccaiVal(YaccaiType.OBJECT, arrObj);
		}

		/// <summary>
		/// The subscripting native function
		/// </summary>
		public static YaccaiVal ArrayOperatorSubscript(YObject thisVal, int nIndex)
		{
			ArrayList arrList = (ArrayList)((thisVal.m_instanceVars)["2contents"]);
			// If none has been allocated, return a null pointer error
			if(arrList == null)
			{
				return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Null pointer exception");
			}
			// Valid indices run from 0 to Count-1; out-of-range access returns a RUNTIME_ERROR
			// value rather than throwing.
			if(nIndex < 0 || nIndex >= arrList.Count)
			{
				return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Index out of range: length = " + arrList.Count + ", index = " + nIndex);
			}
			YaccaiVal actVal = (YaccaiVal)arrList[nIndex];
			// A copy is returned, so assigning to the result leaves the stored element unchanged.
			return new YaccaiVal(actVal.m_type, actVal.m_contents);
		}

		/// <summary>
		/// Adds an element to the array and updates its Length
		/// </summary>
		public static YaccaiVal ArrayAdd(YObject thisVal, System.Object yVal)
		{
			YaccaiVal arg0 = YaccaiVal.UnMarshall(yVal);
			ArrayList arrList = (ArrayList)((thisVal.m_instanceVars)["2contents"]);
			arrList.Add(arg0);
			((YaccaiVal)thisVal.m_instanceVars["Length"]).m_contents = arrList.Count;
			return new YaccaiVal(YaccaiType.VOID, null);
		}
		/// <summary>
		/// This is a necessary function for LValues of YArrays.
		/// Otherwise, the indexed element will not get set.
		/// </summary>
		public static YaccaiVal ArrayOperatorSubscriptLvalue(YObject thisVal, int nIndex)
		{
			ArrayList arrList = (ArrayList)((thisVal.m_instanceVars)["2contents"]);
			// Returns the stored element itself so the caller can assign through it; there is no
			// bounds check, so a bad index throws.
			return (YaccaiVal)arrList[nIndex];
		}

		/// <summary>
		/// This converts a .NET string type to a Yaccai Int type.
		/// </summary>
		public static YaccaiVal StringToInt(string strVal)
		{
			// int.Parse throws on null, malformed or out-of-range input rather than returning an
			// error value.
			int nVal = int.Parse(strVal);
			return new YaccaiVal(YaccaiType.INT, nVal);
		}

		/// <summary>
		/// This converts a .NET string type to a Yaccai Double type
		/// </summary>
		public static YaccaiVal StringToDouble(string strVal)
		{
			double dVal = double.Parse(strVal);
			return new YaccaiVal(YaccaiType.DOUBLE, dVal);
		}
	}
}
