using System;
using System.Collections;

namespace Yaccai
{
	/// <summary>
	/// YEnv represents a Yaccai environment (where symbols are bound)
	/// The value that a symbol is bound to is EITHER a .NET simple type OR a Yaccai type
	/// Only the Yaccai types get wrapped in'YaccaiVal'
	/// int and double types get wrapped in YaccaiVal
	/// but Yaccai strings do not (they are just .NET strings)
	/// </summary>

	internal class YEnv
	{
		// The hashtable that holds the actual values bound for this environment
		private Hashtable m_bindings;
		// The parent link
		private YEnv m_parent;
		/// <summary>
		/// YEnv is the environment class
		/// </summary>
		public YEnv()
		{
			m_parent = null;
			// Initial capacity 100 with load factor 0.6.
			m_bindings = new Hashtable(100, .6f);
			m_bindings.Clear();
		}

		/// <summary>
		/// A more usual constructor to ensure the environment has a parent
		/// </summary>
		/// <param name="parent">the parent</param>
		public YEnv(YEnv parent)
		{
			m_parent = parent;
			m_bindings = new Hashtable(100, .6f);
			m_bindings.Clear();
		}

		/// <summary>
		/// Lookup returns the bound value for a string name
		/// The name "null" always yields a NULL value
		/// If the name is not bound here and we are inside an object or a class ("2this"),
		/// the members of that object or class are searched
		/// Otherwise the parent environments are searched
		/// </summary>
		public YaccaiVal Lookup(string strName)
		{
			// "null" is checked before any binding, so a binding named "null" is never returned.
			if(strName.Equals("null"))
			{
				return new YaccaiVal(YaccaiType.NULL);
			}
			if(m_bindings.ContainsKey(strName))
			{
				return (YaccaiVal)m_bindings[strName];
			}
			else
			{
				YaccaiVal val = null;
				// A binding named "2this" marks a scope inside an object or class; members are
				// searched before the parent scopes.
				if(m_bindings.ContainsKey("2this")) // Only search members if we are inside an object or a class
				{
					YaccaiVal thisVal = (YaccaiVal)m_bindings["2this"];
					// A "2this" bound to NOT_FOUND marks a function or top-level scope, so member
					// search is skipped there.
					if(thisVal.m_type != YaccaiType.NOT_FOUND) // So don't search the environment of a function or the Top Level if we are not actually in a class
					{
						if(thisVal.m_type == YaccaiType.OBJECT)
						{
							YObject yObj = (YObject)thisVal.m_contents;
							// An object value with no contents ends the search here as NOT_FOUND,
							// without consulting parent scopes.
							if(yObj == null)
							{
								return new YaccaiVal(YaccaiType.NOT_FOUND);
							}
							val = yObj.MemberLookup(strName, null);
							if(val.m_type != YaccaiType.NOT_FOUND)
							{
								return val;
							}
						}
						// thisVal.m_type == YaccaiType.CLASS
						else if(thisVal.m_type == YaccaiType.CLASS)
						{
							IYMemberSet cls = (IYMemberSet)thisVal.m_contents;
							// Class lookup is given this environment, unlike the object lookup
							// above, which passes null.
							val = cls.MemberLookup(strName, this);
							if(val.m_type != YaccaiType.NOT_FOUND)
							{
								return val;
							}
						}
					}
				}
			}	

			// Top level parent environment
			if(m_parent != null)
			{
				return m_parent.Lookup(strName);
			}
			else
			{
				return new YaccaiVal(YaccaiType.NOT_FOUND);
			}
		}

		/// <summary>
		/// Set checks to see if there is an existing binding
		/// If there is an existing binding then we replace the current value for that entry.
		/// If there isn't, then we add that name and its value into the current m_bindings hashtable
		/// </summary>
		public void Set(string strName, YaccaiVal val)
		{
			// Lookup also searches members and parents, so an existing binding anywhere in the
			// chain is updated in place rather than shadowed.
			YaccaiVal tempVal = Lookup(strName);
			if(tempVal == null || tempVal.m_type == YaccaiType.NOT_FOUND)
			{
				// A local binding that holds null or NOT_FOUND is replaced, so no duplicate key is
				// added.
				m_bindings[strName] = val;
				return;
			}
			else
			{
				// The found value is mutated field by field, so every holder of that same
				// YaccaiVal sees the new contents.
				tempVal.m_accessType = val.m_accessType;
				tempVal.m_contents = val.m_contents;
				tempVal.m_type = val.m_type;
			}
		}

		/// <summary>
		/// Bind is similar to Set, but always Sets the name and val in the current env
		/// This corresponds to shadowing
		/// </summary>
		public void Bind(string strName, YaccaiVal val)
		{
			// Remove before Add because Hashtable.Add throws on a duplicate key.
			if(m_bindings.ContainsKey(strName))
			{
				m_bindings.Remove(strName);
			}
			m_bindings.Add(strName, val);
		}

		/// <summary>
		/// This returns the parent environment
		/// </summary>
		public YEnv GetParent()
		{
			return m_parent;
		}
		
		/// <summary>
		/// This looks only for classnames (or agents) as bound values
		/// All class values are found wrapped in YaccaiVals
		/// </summary>
		public YaccaiVal LookupClass(string strName)
		{
			YaccaiVal instance = null;
			if(m_bindings.ContainsKey(strName))
			{
				instance = (YaccaiVal)m_bindings[strName];
				// A binding of the name that is not a class or agent does not stop the search;
				// parents are still tried.
				if(instance.m_type == YaccaiType.CLASS || instance.m_type == YaccaiType.AGENT)
				{
					return instance;
				}
			}

			if(m_parent != null)
			{
				return m_parent.LookupClass(strName);
			}
			else
			{
				return new YaccaiVal(YaccaiType.NOT_FOUND, null);
			}
		}

		/// <summary>
		/// This returns the top most enclosing environment of this environment
		/// It is useful in implementing dynamic name scoping
		/// </summary>
		public YEnv GetTopParent()
		{
			if(m_parent != null)
			{
				return (m_parent.GetTopParent());
			}
			else
			{
				return this;
			}
		}

		/// <summary>
		/// Getting the bindings can be useful in debugging
		/// </summary>
		public Hashtable GetBindings()
		{
			return m_bindings;
		}

		/// <summary>
		/// This prints all the bindings in a debugging style way
		/// </summary>
		public void PrintBindings()
		{
			Console.Write("[");
			string strVarName;
			foreach(object key in m_bindings.Keys)
			{
				strVarName = (string)key;
				Console.Write(strVarName + ", ");
			}
			// Parent bindings print nested inside this scope's brackets, e.g. "[x, [y, ] ] ".
			if(m_parent != null)
			{
				m_parent.PrintBindings();
			}

			Console.Write("] ");
		}
	}		
}
