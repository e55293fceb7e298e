/*
 * Holds the runtime value model of an interpreted scripting language and its bridge to .NET.
 * YaccaiVal tags every value with a type and an access level. YClass holds class-level tables and
 * parent class names, which are resolved through the environment at lookup time. YObject holds
 * instance variables plus one object per parent part, and every lookup searches its own tables
 * before recursing into parents in list order. NativeObjects builds the built-in classes once,
 * caches them in static fields, and binds their methods to the shared evaluator. CSharpObject
 * calls .NET methods by reflection, converting arguments with Marshall and results with
 * UnMarshall.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security.Policy;
using System.Security.Cryptography.X509Certificates;

using Antlr.Runtime;

namespace Yaccai
{
    /// <summary>
    /// A class as seen by the interpreter. Its static variables and functions live in hashtables
    /// keyed by member name, and its parents are kept only as names. Those names are turned into
    /// classes through the YEnv passed to each lookup, so a parent must be resolvable in that
    /// environment when a member is searched.
    /// </summary>
    class YClass : IYMemberSet
    {
        public String m_strName; // 클래스타입의 변수 이름, 예: type CarOwner {} 의 경우 "CarOwner"
        /// <summary>
        /// The constructor always sets this to a fixed marker, the same for native and script
        /// classes; a caller that wants a real file name has to assign it afterwards.
        /// </summary>
        public String m_strFileName;
        public YaccaiAccessType m_accessType;
        public ArrayList m_parentList; // 부모클래스 리스트, 예: type Car Extends NamedObject {} 의 경우 ["NamedObject"]이고 없는 경우 빈 리스트.
        public LinkedList<Stmt> m_stmtList; // 클래스내의 멤버변수 선언
        public Hashtable m_staticVars; // 각 값은 type YaccaiVal
        /// <summary>
        /// Keys are member variable names.
        /// </summary>
        public Hashtable m_memberVarsAccessType; // 각 값은 type YaccaiAccessType
        public Hashtable m_funcTable; // 각 값은 type YaccaiVal
        /// <summary>
        /// When true, YObject lookups on instances of this class skip m_staticVars, so static
        /// variables are not reachable through such an instance.
        /// </summary>
        public bool m_bAgent;

        /// <summary>
        /// Stores every table and list by reference without copying, so later changes through these
        /// fields show up in whatever the caller still holds, and vice versa.
        /// </summary>
        public YClass(String clsName, ArrayList parentList, LinkedList<Stmt> stmList, Hashtable staticVars, Hashtable funcTab, Hashtable memberVarAccType, YaccaiAccessType yct)
        {
            m_strName = clsName;
            m_parentList = parentList;
            m_stmtList = stmList;
            m_funcTable = funcTab;
            m_staticVars = staticVars;
            m_accessType = yct;
            m_strFileName = "{Yaccai Native Class}";
            m_memberVarsAccessType = memberVarAccType;
            m_bAgent = false;
        }

        /// <summary>
        /// Search order is static variables, then functions, then each parent class depth-first in
        /// list order; the first hit wins. A miss yields a NOT_FOUND value, never null. Example:
        /// looking up operatorEqEq on the native String class misses both local tables, resolves
        /// parent "Object" through env.LookupClass, and returns Object's delegate entry.
        /// </summary>
        public YaccaiVal MemberLookup(String strName, YEnv env)
        {
            // Only m_staticVars is null-checked here; m_funcTable and m_parentList must be
            // non-null.
            if (m_staticVars != null && m_staticVars.ContainsKey(strName))
            {
                return (YaccaiVal)m_staticVars[strName];
            }
            else if (m_funcTable.ContainsKey(strName))
            {
                return (YaccaiVal)m_funcTable[strName];
            }
            else
            {
                YaccaiVal v; // 부모클래스
                YaccaiVal res;
                IYMemberSet ms;
                // Depth-first: a member found anywhere above the first parent shadows one on the
                // second parent.
                foreach (string pname in m_parentList)
                {
                    // A parent name the environment cannot resolve is skipped silently rather than
                    // reported.
                    v = env.LookupClass(pname);
                    if (v.m_type != YaccaiType.NOT_FOUND)
                    {
                        // The resolved value's contents must implement IYMemberSet, or this cast
                        // throws.
                        ms = (IYMemberSet)v.m_contents;
                        res = ms.MemberLookup(strName, env);
                        if (res.m_type != YaccaiType.NOT_FOUND)
                        {
                            return res;
                        }
                    }
                }
                return new YaccaiVal(YaccaiType.NOT_FOUND, null);
            }
        }

        /// <summary>
        /// Same search order as MemberLookup, but it returns the raw table entry as Object and uses
        /// null, not NOT_FOUND, for a miss. Parent names are resolved with env.Lookup here rather
        /// than env.LookupClass. Expects m_staticVars to be non-null.
        /// </summary>
        public Object GetMemberEx(String strName, YEnv env)
        {
            if (m_staticVars.ContainsKey(strName))
            {
                return m_staticVars[strName];
            }
            else if (m_funcTable.ContainsKey(strName))
            {
                return m_funcTable[strName];
            }
            else
            {
                YaccaiVal v; // 부모클래스
                Object res;
                IYMemberSet ms;
                foreach (string pname in m_parentList)
                {
                    v = env.Lookup(pname);
                    if (v.m_type != YaccaiType.NOT_FOUND)
                    {
                        ms = (IYMemberSet)v.m_contents;
                        res = ms.GetMemberEx(strName, env);
                        // A null from one parent only means that branch missed; the next parent is
                        // tried.
                        if (res != null)
                        {
                            return res;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Reflexive: a class counts as a subclass of itself. Example: for String with parent
        /// "Object", IsSubClassOf("Object") misses on the name, resolves "Object", recurses,
        /// matches there, and returns true.
        /// </summary>
        public bool IsSubClassOf(String strName, YEnv env)
        {
            if (m_strName.Equals(strName))
            {
                return true;
            }
            foreach (string pname in m_parentList)
            {
                YaccaiVal plv = env.LookupClass(pname);
                // Only parents that resolve to the CLASS kind are followed; a name bound to
                // anything else is ignored.
                if (plv.m_type != YaccaiType.NOT_FOUND && plv.m_type == YaccaiType.CLASS)
                {
                    YClass pclass = ((YClass)plv.m_contents);
                    if (pclass.IsSubClassOf(strName, env))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// An instance. Inheritance is modelled by composition: m_parentObjs holds one YObject per
    /// parent part (each native object gets a fresh plain Object), and misses in this object's own
    /// tables are delegated to those parts in order.
    /// </summary>
    class YObject : IYMemberSet
    {
        public YClass m_yclass;
        public Hashtable m_instanceVars; // 각 원소는 type YaccaiVal
        public ArrayList m_parentObjs; // 각 원소는 YaccaiVal형의 YObject

        public YObject(YClass cls, Hashtable instanceVars, ArrayList parentObjs)
        {
            m_yclass = cls;
            m_instanceVars = instanceVars;
            m_parentObjs = parentObjs;
        }

        /// <summary>
        /// Order is instance variables, then class static variables (skipped for agent classes),
        /// then class functions, then parent parts. Miss gives NOT_FOUND. The env argument is never
        /// read here, which is why the recursion into parent parts can pass null.
        /// </summary>
        public YaccaiVal MemberLookup(String strName, YEnv env)
        {
            if (m_instanceVars.Contains(strName))
            {
                return (YaccaiVal)m_instanceVars[strName];
            }
            else if (!m_yclass.m_bAgent && m_yclass.m_staticVars.ContainsKey(strName))
            {
                return (YaccaiVal)m_yclass.m_staticVars[strName];
            }
            else if (m_yclass.m_funcTable.Contains(strName))
            {
                return (YaccaiVal)m_yclass.m_funcTable[strName];
            }
            else
            {
                // With an empty parent list the loop does nothing and the method falls through to
                // NOT_FOUND.
                YaccaiVal res = null;
                foreach (YaccaiVal v in m_parentObjs)
                {
                    // Each element must be a YaccaiVal wrapping a YObject, or this cast throws.
                    YObject obj = (YObject)v.m_contents;
                    res = obj.MemberLookup(strName, null);
                    if (res.m_type != YaccaiType.NOT_FOUND)
                    {
                        return res;
                    }
                }
                // The one-argument constructor gives this NOT_FOUND value Private access.
                return new YaccaiVal(YaccaiType.NOT_FOUND);
            }
        }

        /// <summary>
        /// Same order as MemberLookup, but it returns the stored entry uncast, so non-YaccaiVal
        /// entries, such as the raw .NET string under "2contents" in a String object, come back as
        /// they are. A key present with a null value looks the same as a miss.
        /// </summary>
        public Object GetMemberEx(String strName, YEnv env)
        {
            if (m_instanceVars.Contains(strName))
            {
                return m_instanceVars[strName];
            }
            else if (!m_yclass.m_bAgent && m_yclass.m_staticVars.ContainsKey(strName))
            {
                return m_yclass.m_staticVars[strName];
            }
            else if (m_yclass.m_funcTable.Contains(strName))
            {
                return m_yclass.m_funcTable[strName];
            }
            else
            {
                Object res = null;
                foreach (YaccaiVal v in m_parentObjs)
                {
                    YObject obj = (YObject)v.m_contents;
                    res = obj.GetMemberEx(strName, null);
                    if (res != null)
                    {
                        return res;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Searches only function tables, the class's and then each parent part's, so instance and
        /// static variables with the same name never hide a method. A miss gives NOT_FOUND with
        /// Public access.
        /// </summary>
        public YaccaiVal MethodLookup(String strName)
        {
            if (m_yclass.m_funcTable.Contains(strName))
            {
                return (YaccaiVal)m_yclass.m_funcTable[strName];
            }
            else
            {
                YaccaiVal res = null;
                foreach (YaccaiVal v in m_parentObjs)
                {
                    YObject obj = (YObject)v.m_contents;
                    res = obj.MethodLookup(strName);
                    if (res.m_type != YaccaiType.NOT_FOUND)
                    {
                        return res;
                    }
                }
                return new YaccaiVal(YaccaiType.NOT_FOUND, null, YaccaiAccessType.Public);
            }
        }
    }

    /// <summary>
    /// A script array: a list whose elements are YaccaiVal values.
    /// </summary>
    class YArray
    {
        public ArrayList m_arrData; // 각 원소는 type YaccaiVal

        public YArray()
        {
            m_arrData = new ArrayList();
            m_arrData.Clear();
        }

        /// <summary>
        /// Copies the element references out of the array in order; a null array gives an empty
        /// array instead of throwing.
        /// </summary>
        public YArray(YaccaiVal[] arrVal)
        {
            m_arrData = new ArrayList();
            int i = 0;
            if (arrVal != null)
            {
                for (i = 0; i < arrVal.Length; i++)
                {
                    m_arrData.Add(arrVal[i]);
                }
            }
        }

        /// <summary>
        /// Wraps the given list without copying, so the caller and this array share one list and
        /// see each other's changes.
        /// </summary>
        public YArray(ArrayList lst)
        {
            m_arrData = lst;
        }
    }

    /// <summary>
    /// A function defined in script code: parameter names, a statement body, its source position, a
    /// bound receiver, and a static flag.
    /// </summary>
    class IntrinsicFunc
    {
        public String m_strName;
        public ArrayList m_paramList; // 각 원소는 type string
        public LinkedList<Stmt> m_body;
        public SrcPos m_pos;
        /// <summary>
        /// The receiver for the call; null until the calling site binds it.
        /// </summary>
        public YaccaiVal m_this;
        public bool m_bStatic;

        public IntrinsicFunc(String strName, ArrayList paramList, LinkedList<Stmt> body, SrcPos p)
        {
            m_strName = strName;
            m_paramList = paramList;
            m_body = body;
            m_pos = p;
            m_bStatic = false; // must be changed in the calling site, if necessary
            m_this = null; // must be changed in the calling site
        }

        /// <summary>
        /// Same as the other constructor, except the caller chooses the static flag instead of the
        /// default false.
        /// </summary>
        public IntrinsicFunc(String strName, ArrayList paramList, LinkedList<Stmt> body, bool bStatic, SrcPos p)
        {
            m_strName = strName;
            m_paramList = paramList;
            m_body = body;
            m_pos = p;
            m_bStatic = bStatic;
            m_this = null; // must be changed in the calling site
        }
    }

    /// <summary>
    /// A function variant that also carries a precondition expression and a maintain-condition
    /// expression. The base constructor leaves it non-static.
    /// </summary>
    class IntrinsicPlan : IntrinsicFunc
    {
        public Expr m_exprPreCond;
        public Expr m_exprMaintainCond;

        public IntrinsicPlan(String strName, ArrayList paramList, LinkedList<Stmt> body, Expr preCond, Expr maintainCond, SrcPos p)
            : base(strName, paramList, body, p)
        {
            m_exprMaintainCond = maintainCond;
            m_exprPreCond = preCond;
            m_this = null;
        }
    }

    /// <summary>
    /// Wraps an evaluator method so it can sit in a class function table. m_this is the optionally
    /// bound receiver, null when unbound.
    /// </summary>
    class YaccaiDelegate
    {
        public YEvaluator.YDelFunc m_delegate;
        public YaccaiVal m_this;

        public YaccaiDelegate(YEvaluator.YDelFunc f, YaccaiVal thisVal)
        {
            m_delegate = f;
            m_this = thisVal;
        }

        public YaccaiDelegate(YEvaluator.YDelFunc f)
        {
            m_delegate = f;
            m_this = null;
        }
    }

    /// <summary>
    /// A built-in function identified only by its name string. m_nParams records a parameter count;
    /// in NativeObjects the constructor entries are registered as ObjectObject_0 with 1,
    /// ArrayArray_0 with 1 and ArrayArray_1 with 2.
    /// </summary>
    class NativeFunc
    {
        public String m_strName; // unique
        public Int32 m_nParams;
        /// <summary>
        /// Only the Object constructor entry is created with a bound receiver; the other native
        /// entries pass null here.
        /// </summary>
        public YaccaiVal m_this;

        public NativeFunc(String strName, Int32 nParams, YaccaiVal thisVal)
        {
            m_strName = strName;
            m_nParams = nParams;
            m_this = thisVal;
        }
    }

    // 닷넷 객체: C# Yaccai 상호관계
    class CSharpObject
    {
        /// <summary>
        /// The .NET type that method and member lookups are done on by reflection.
        /// </summary>
        public Type m_type;
        /// <summary>
        /// The target instance passed to InvokeMember.
        /// </summary>
        public Object m_contents;

        public CSharpObject(Type t, Object c)
        {
            m_type = t;
            m_contents = c;
        }

        /// <summary>
        /// Returns only the first match, so when a name has several overloads the others are
        /// ignored; no match gives null.
        /// </summary>
        public MemberInfo GetMember(String strName)
        {
            MemberInfo[] infs = m_type.GetMember(strName);
            if (infs == null || infs.Length == 0)
            {
                return null;
            }
            return infs[0];
        }

        /// <summary>
        /// Converts each argument with Marshall, builds a Type[] from the arguments' runtime types
        /// to choose an overload with GetMethod, invokes by name, and converts the result with
        /// UnMarshall. System.Console is special-cased: with two or more arguments the first is
        /// treated as a format string and the rest are packed into object[]. Example:
        /// WriteLine("{0} {1}", 1, 2) gives types [String, Object[]] and arguments ["{0} {1}", [1,
        /// 2]], which selects the (string, params object[]) overload.
        /// </summary>
        public YaccaiVal InvokeMethod(String strMethodName, ArrayList arrArg)
        {
            ArrayList cargs = new ArrayList();
            cargs.Clear();
            foreach (YaccaiVal v in arrArg)
            {
                // Marshall turns script String objects into .NET strings and unwraps ints, doubles
                // and chars, so their runtime types drive overload choice.
                cargs.Add(v.Marshall());
            }
            Type[] typeArr = new Type[cargs.Count];
            Object[] cargsArr = null;
            int i = 0;
            if (m_type.FullName.Equals("System.Console"))
            {
                // With zero or one argument the exact types are used; zero arguments gives an
                // empty Type[], which selects the parameterless overload.
                if (cargs.Count <= 1)
                {
                    foreach (Object o in cargs)
                    {
                        typeArr[i] = o.GetType();
                        i++;
                    }
                    cargsArr = cargs.ToArray();
                }
                else
                {
                    // The argument and type arrays are rebuilt with two slots to match the
                    // (format, object[]) shape.
                    cargsArr = new Object[2];
                    typeArr = new Type[2];
                    Object[] rest = new Object[cargs.Count - 1];
                    typeArr[0] = "".GetType();
                    typeArr[1] = rest.GetType();
                    cargsArr[0] = cargs[0];
                    for (i = 1; i < cargs.Count; i++)
                    {
                        rest[i - 1] = cargs[i];
                    }
                    cargsArr[1] = rest;
                }
            }
            else
            {
                i = 0;
                foreach (Object o in cargs)
                {
                    typeArr[i] = o.GetType();
                    i++;
                }
                cargsArr = cargs.ToArray();
            }
            // A missing overload is reported as a RUNTIME_ERROR value carrying a message instead
            // of an exception.
            MethodInfo m = m_type.GetMethod(strMethodName, typeArr);
            if (m == null)
                return new YaccaiVal(YaccaiType.RUNTIME_ERROR, "Method " + strMethodName + " not found for these arguments");
            // Void methods are invoked for effect only and yield a VOID value; all others pass
            // their result through UnMarshall.
            if (m.ReturnType.FullName.Equals("System.Void"))
            {
                m_type.InvokeMember(strMethodName,
                             BindingFlags.InvokeMethod,
                             null,
                             m_contents, // used for calling instance invocation
                             cargsArr);
                return new YaccaiVal(YaccaiType.VOID, null);
            }
            else
            {
                Object res = m_type.InvokeMember(strMethodName,
                                                 BindingFlags.InvokeMethod,
                                                 null,
                                                 m_contents, // used for calling instance invocation
                                                 cargsArr);
                return YaccaiVal.UnMarshall(res);
            }
        }
    }

    /// <summary>
    /// Pairs a method name with the CSharpObject it is to be called on, so the call can be made
    /// later through that object's InvokeMethod.
    /// </summary>
    class CSharpMethod
    {
        public String m_strMethodName;
        public CSharpObject m_csobj;

        public CSharpMethod(String name, CSharpObject obj)
        {
            m_strMethodName = name;
            m_csobj = obj;
        }
    }

    /// <summary>
    /// Factory for built-in classes and objects. Each class builder runs once, stores its result in
    /// a static field, and returns the cached value afterwards. The object builders create a new
    /// instance on every call, each with its own fresh Object parent part.
    /// </summary>
    class NativeObjects
    {
        static YaccaiVal m_yObjectClass;
        static YaccaiVal m_yStringClass;
        static YaccaiVal m_yArrayClass;
        static YaccaiVal m_yEnvironmentClass;
        static YaccaiVal m_yCommunicatorClass;
        static YaccaiVal m_yMsgClass;
        static YaccaiVal m_yPeerClass;

        /// <summary>
        /// Must be assigned before any class builder that registers delegates runs, because those
        /// builders create delegates from this evaluator's instance methods.
        /// </summary>
        public static YEvaluator m_yEvaluator;

        public NativeObjects()
        {
        }

        /// <summary>
        /// Builds the root Object class: no parents, no statements, a constructor entry, and the ==
        /// and difference operator entries that other native classes inherit through their "Object"
        /// parent name.
        /// </summary>
        public static YaccaiVal YObjectClass()
        {
            if (m_yObjectClass != null)
            {
                return m_yObjectClass;
            }
            YClass yclass = new YClass("Object",
                                       new ArrayList(),
                                       new LinkedList<Stmt>(),
                                       new Hashtable(),
                                       new Hashtable(),
                                       new Hashtable(),
                                       YaccaiAccessType.Public);
            // native object classes do not have member variables and parent classes.
            yclass.m_funcTable.Clear();
            yclass.m_parentList.Clear();
            yclass.m_stmtList.Clear();
            yclass.m_staticVars.Clear();
            YaccaiVal yv = new YaccaiVal(YaccaiType.CLASS, yclass, YaccaiAccessType.Public);
            // yv is cached before the function table is filled. The table is the same Hashtable
            // object, so entries added below are still visible through the cached value.
            m_yObjectClass = yv;
            // Constructor entries are keyed as the class name, a space and a number, as also in
            // "Array 0", "Array 1" and "Peer 2"; this one is bound to the Object class value
            // itself.
            yclass.m_funcTable.Add("Object 0",
                                   new YaccaiVal(YaccaiType.NFUNC,
                                                 new NativeFunc("ObjectObject_0", 1, yv)));
            yclass.m_funcTable.Add("operatorEqEq",
                                   new YaccaiVal(YaccaiType.IDELEGATE,
                                                 new YaccaiDelegate(m_yEvaluator.NtObjectOperatorEqEq),
                                                 YaccaiAccessType.Public));
            yclass.m_funcTable.Add("operatorDiff",
                                   new YaccaiVal(YaccaiType.IDELEGATE,
                                                 new YaccaiDelegate(m_yEvaluator.NtObjectOperatorDiff),
                                                 YaccaiAccessType.Public));
            return m_yObjectClass;
        }

        /// <summary>
        /// A plain Object instance with no instance variables and no parent parts; the other object
        /// builders use it as their parent part.
        /// </summary>
        public static YaccaiVal YObject()
        {
            Hashtable hash = new Hashtable();
            ArrayList list = new ArrayList();
            list.Clear();
            hash.Clear();
            YaccaiVal objVal = new YaccaiVal(YaccaiType.OBJECT,
                                          new YObject((YClass) YObjectClass().m_contents,
                                                      hash, list));
            return objVal;
        }

        /// <summary>
        /// String class with parent "Object". NativeFunc entries are dispatched by their name
        /// string with no bound receiver, while IDELEGATE entries call evaluator methods directly.
        /// </summary>
        public static YaccaiVal YStringClass()
        {
            if (m_yStringClass != null)
            {
                return m_yStringClass;
            }
            ArrayList parentClassNames = new ArrayList();
            parentClassNames.Clear();
            parentClassNames.Add("Object"); // Object must be added explicitly, since Antlr cannot call anything.
            Hashtable funcTab = new Hashtable();
            funcTab.Add("operatorPlus",
                        new YaccaiVal(YaccaiType.NFUNC,
                                      new NativeFunc("StringOperatorPlus", 2, null)));
            funcTab.Add("Equals", new YaccaiVal(YaccaiType.IDELEGATE,
                                                new YaccaiDelegate(m_yEvaluator.Nt_String_Equals)));
            funcTab.Add("Split", new YaccaiVal(YaccaiType.IDELEGATE,
                                                new YaccaiDelegate(m_yEvaluator.Nt_String_Split)));
            funcTab.Add("ToInt", new YaccaiVal(YaccaiType.NFUNC,
                                                new NativeFunc("StringToInt", 1, null)));
            funcTab.Add("ToDouble", new YaccaiVal(YaccaiType.NFUNC,
                                                new NativeFunc("StringToDouble", 1, null)));
            YClass yclass = new YClass("String",
                                       parentClassNames,
                                       new LinkedList<Stmt>(),
                                       new Hashtable(),
                                       funcTab,
                                       new Hashtable(),
                                       YaccaiAccessType.Public);
            m_yStringClass = new YaccaiVal(YaccaiType.CLASS,
                                       yclass,
                                       YaccaiAccessType.Public);
            return m_yStringClass;
        }

        /// <summary>
        /// The .NET string is stored raw, not as a YaccaiVal, under "2contents"; Marshall reads
        /// that key to hand the text back to .NET.
        /// </summary>
        public static YaccaiVal YStringObject(String str)
        {
            Hashtable hash = new Hashtable();
            ArrayList list = new ArrayList();
            list.Clear();
            hash.Clear();
            hash.Add("2contents",  // mark on variable name to differentiate it from method name.
                     str);
            list.Add(YObject()); // Object must be added explicitly, since Antlr cannot call anything.
            YaccaiVal objVal = new YaccaiVal(YaccaiType.OBJECT,
                                          new YObject((YClass)YStringClass().m_contents,
                                                      hash, list));
            return objVal;
        }

        /// <summary>
        /// Array class with subscript operators, two constructor entries, Add, and a GetEnumerator
        /// method written as a script-level function. Its body is a single synthesized return of an
        /// ArrayEnumerator allocation that receives an expression for the variable "this".
        /// </summary>
        public static YaccaiVal YArrayClass()
        {
            if (m_yArrayClass != null)
            {
                return m_yArrayClass;
            }
            ArrayList parentClassNames = new ArrayList();
            parentClassNames.Clear();
            parentClassNames.Add("Object"); // Object must be added explicitly, since Antlr cannot call anything.
            Hashtable funcTab = new Hashtable();
            Hashtable memberVars = new Hashtable();
            memberVars.Add("2contents", null);
            memberVars.Add("Length", YaccaiAccessType.Public);
            funcTab.Add("operatorSubscript",
                        new YaccaiVal(YaccaiType.NFUNC,
                                      new NativeFunc("ArrayOperatorSubscript", 2, null)));
            funcTab.Add("operatorSubscriptLvalue",
                        new YaccaiVal(YaccaiType.NFUNC,
                                      new NativeFunc("ArrayOperatorSubscriptLvalue", 2, null)));
            funcTab.Add("Array 0",
                        new YaccaiVal(YaccaiType.NFUNC,
                                      new NativeFunc("ArrayArray_0", 1, null)));
            funcTab.Add("Array 1",
                        new YaccaiVal(YaccaiType.NFUNC,
                                      new NativeFunc("ArrayArray_1", 2, null)));
            funcTab.Add("Add",
                        new YaccaiVal(YaccaiType.NFUNC,
                                      new NativeFunc("ArrayAdd", 2, null)));
            ArrayList emptyParams = new ArrayList();
            emptyParams.Clear();
            LinkedList<Expr> exprThis = new LinkedList<Expr>();
            exprThis.Add(new Expr(ExprType.Var, "this", new SrcPos("YaccaiValue.cs (native)", 306, 100)));
            LinkedList<Stmt> stmtThis = new LinkedList<Stmt>();
            // The single body statement: return the ArrayEnumerator allocation built from exprThis
            // with an empty second expression list.
            stmtThis.Add(new Stmt(StmtKind.Return, new SrcPos("native", 0, 0),
                                  new Expr(new ExprObjectAllocation("ArrayEnumerator",
                                          exprThis,
                                          new LinkedList<Expr>()),
                                          new SrcPos("native", 0, 0))));
            // GetEnumerator takes no parameters and is created with a null receiver, so "this" has
            // to be bound by the caller before its body is run.
            funcTab.Add("GetEnumerator",
                        new YaccaiVal(YaccaiType.IFUNC,
                                      new IntrinsicFunc("GetEnumerator", emptyParams, stmtThis, new SrcPos("native", -1, -1))));
            YClass yclass = new YClass("Array",
                                  parentClassNames,
                                  new LinkedList<Stmt>(),
                                  new Hashtable(),
                                  funcTab,
                                  new Hashtable(),
                                  YaccaiAccessType.Public);
            m_yArrayClass= new YaccaiVal(YaccaiType.CLASS,
                                           yclass,
                                           YaccaiAccessType.Public);
            return m_yArrayClass;
        }

        /// <summary>
        /// Environment class whose methods are all evaluator delegates: communicator access, rank,
        /// exit, sleep, stack trace printing and expression evaluation.
        /// </summary>
        public static YaccaiVal YEnvironmentClass()
        {
            if (m_yEnvironmentClass != null)
            {
                return m_yEnvironmentClass;
            }
            ArrayList parentClassNames = new ArrayList();
            parentClassNames.Clear();
            parentClassNames.Add("Object"); // Object must be added explicitly, since Antlr cannot call anything.
            Hashtable funcTab = new Hashtable();
            Hashtable memberVars = new Hashtable();
            funcTab.Add("GetCommunicator", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.GetCommunicator), YaccaiAccessType.Public));
            funcTab.Add("GetRank", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.NtGetRank),
                        YaccaiAccessType.Public));
            funcTab.Add("Exit", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.NtEnvironment_Exit),
                        YaccaiAccessType.Public));
            funcTab.Add("Sleep", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.NtSleep),
                        YaccaiAccessType.Public));
            funcTab.Add("PrintStackTrace", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.NtPrintStackTrace),
                        YaccaiAccessType.Public));
            funcTab.Add("EvalExpr", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.NtEvalExpr),
                        YaccaiAccessType.Public));
            YClass yclass = new YClass("Environment",
                                       parentClassNames,
                                       new LinkedList<Stmt>(),
                                       new Hashtable(),
                                       funcTab,
                                       new Hashtable(),
                                       YaccaiAccessType.Public);
            m_yEnvironmentClass = new YaccaiVal(YaccaiType.CLASS,
                                                yclass,
                                                YaccaiAccessType.Public);
            return m_yEnvironmentClass;
        }

        /// <summary>
        /// Communicator class whose methods are evaluator delegates for Send, Bcast and Reduce.
        /// </summary>
        public static YaccaiVal YCommunicatorClass()
        {
            if (m_yCommunicatorClass != null)
            {
                return m_yCommunicatorClass;
            }
            ArrayList parentClassNames = new ArrayList();
            parentClassNames.Clear();
            parentClassNames.Add("Object"); // Object must be added explicitly, since Antlr cannot call anything.
            Hashtable funcTab = new Hashtable();
            funcTab.Add("Send", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Comm_Send),
                                              YaccaiAccessType.Public));
            funcTab.Add("Bcast", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Comm_Bcast),
                                              YaccaiAccessType.Public));
            funcTab.Add("Reduce", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Comm_Reduce),
                                              YaccaiAccessType.Public));
            Hashtable memberVars = new Hashtable();
            memberVars.Add("Name",
                           YaccaiAccessType.Public);
            memberVars.Add("Listener",
                           YaccaiAccessType.Public);
            YClass yclass = new YClass("Communicator",
                                       parentClassNames,
                                       new LinkedList<Stmt>(),
                                       new Hashtable(),
                                       funcTab,
                                       new Hashtable(),
                                       YaccaiAccessType.Public);
            m_yCommunicatorClass = new YaccaiVal(YaccaiType.CLASS,
                                                yclass,
                                                YaccaiAccessType.Public);
            return m_yCommunicatorClass;
        }

        /// <summary>
        /// Message class with no methods of its own; its data exists only as instance variables
        /// filled in by YMsgObject. It is registered under the name "YMessage", and that is the
        /// name IsSubClassOf and Marshall compare against.
        /// </summary>
        public static YaccaiVal YMsgClass()
        {
            if (m_yMsgClass != null)
            {
                return m_yMsgClass;
            }
            ArrayList parentClassNames = new ArrayList();
            parentClassNames.Clear();
            parentClassNames.Add("Object"); // Object must be added explicitly, since Antlr cannot call anything.
            Hashtable funcTab = new Hashtable();
            Hashtable memberVars = new Hashtable();
            memberVars.Add("Value",
                           YaccaiAccessType.Public);
            memberVars.Add("Src",
                           YaccaiAccessType.Public);
            memberVars.Add("Dst",
                           YaccaiAccessType.Public);
            memberVars.Add("Communicator",
                           YaccaiAccessType.Public);
            YClass yclass = new YClass("YMessage",
                                       parentClassNames,
                                       new LinkedList<Stmt>(),
                                       new Hashtable(),
                                       funcTab,
                                       new Hashtable(),
                                       YaccaiAccessType.Public);
            m_yMsgClass = new YaccaiVal(YaccaiType.CLASS,
                                                yclass,
                                                YaccaiAccessType.Public);
            return m_yMsgClass;
        }

        /// <summary>
        /// Value and Communicator are stored as String objects and Src and Dst as INT values, so
        /// script code reads them like any other members.
        /// </summary>
        public static YaccaiVal YMsgObject(String strVal, int nSrc, int nDst, String strCommName)
        {
            Hashtable hash = new Hashtable();
            ArrayList list = new ArrayList();
            list.Clear();
            hash.Clear();
            hash.Add("Value", YStringObject(strVal));
            hash.Add("Src", new YaccaiVal(YaccaiType.INT, nSrc));
            hash.Add("Dst", new YaccaiVal(YaccaiType.INT, nDst));
            hash.Add("Communicator", YStringObject(strCommName));
            list.Add(YObject()); // Object must be added explicitly, since Antlr cannot call anything.
            YaccaiVal objVal = new YaccaiVal(YaccaiType.OBJECT,
                                          new YObject((YClass)YMsgClass().m_contents,
                                                      hash, list));
            return objVal;
        }

        /// <summary>
        /// Peer class with a constructor entry keyed "Peer 2" and Send, Recv and Close methods, all
        /// evaluator delegates.
        /// </summary>
        public static YaccaiVal YPeerClass()
        {
            if (m_yPeerClass != null)
            {
                return m_yPeerClass;
            }
            ArrayList parentClassNames = new ArrayList();
            parentClassNames.Clear();
            parentClassNames.Add("Object"); // Object must be added explicitly, since Antlr cannot call anything.
            Hashtable funcTab = new Hashtable();
            Hashtable memberVars = new Hashtable();
            memberVars.Add("LocalHost", YaccaiAccessType.Public);
            memberVars.Add("LocalPort", YaccaiAccessType.Public);
            memberVars.Add("Host", YaccaiAccessType.Public);
            memberVars.Add("Port", YaccaiAccessType.Public);
            memberVars.Add("2Sock", YaccaiAccessType.Public);
            funcTab.Add("Peer 2", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Nt_Peer_Peer), YaccaiAccessType.Public));
            funcTab.Add("Send", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Nt_Peer_Send), YaccaiAccessType.Public));
            funcTab.Add("Recv", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Nt_Peer_Recv), YaccaiAccessType.Public));
            funcTab.Add("Close", new YaccaiVal(YaccaiType.IDELEGATE, new YaccaiDelegate(m_yEvaluator.Nt_Peer_Close), YaccaiAccessType.Public));
            YClass yclass = new YClass("Peer",
                                       parentClassNames,
                                       new LinkedList<Stmt>(),
                                       new Hashtable(),
                                       funcTab,
                                       new Hashtable(),
                                       YaccaiAccessType.Public);
            m_yPeerClass = new YaccaiVal(YaccaiType.CLASS,
                                                yclass,
                                                YaccaiAccessType.Public);
            return m_yPeerClass;
        }

        /// <summary>
        /// Stores the remote host and port and the local host and port as instance variables, the
        /// hosts as String objects and the ports as INT values.
        /// </summary>
        public static YaccaiVal YPeerObject(String strRemoteHost, int nRemotePort, String strLocalHost, int nLocalPort)
        {
            Hashtable hash = new Hashtable();
            ArrayList list = new ArrayList();
            list.Clear();
            hash.Clear();
            hash.Add("Host", YStringObject(strRemoteHost));
            hash.Add("Port", new YaccaiVal(YaccaiType.INT, nRemotePort));
            hash.Add("LocalHost", YStringObject(strLocalHost));
            hash.Add("LocalPort", new YaccaiVal(YaccaiType.INT, nLocalPort));
            list.Add(YObject()); // Object must be added explicitly, since Antlr cannot call anything.
            YaccaiVal objVal = new YaccaiVal(YaccaiType.OBJECT,
                                          new YObject((YClass)YPeerClass().m_contents,
                                                      hash, list));
            return objVal;
        }
    }

    /// <summary>
    /// A tagged script value. What m_contents holds depends on m_type: int, double or char for INT,
    /// DOUBLE and CHAR; YObject for OBJECT; YClass for CLASS and AGENT; NativeFunc for NFUNC;
    /// YaccaiDelegate for IDELEGATE; IntrinsicFunc for IFUNC; CSharpObject for CSOBJ; and null for
    /// NULL, NOT_FOUND and VOID as built here.
    /// </summary>
    class YaccaiVal
    {
        public Object m_contents;
        public YaccaiType m_type;
        public YaccaiAccessType m_accessType;

        /// <summary>
        /// Contents are null and access is Private, unlike the two-argument constructor, which
        /// gives Public access.
        /// </summary>
        public YaccaiVal(YaccaiType t)
        {
            m_type = t;
            m_contents = null;
            m_accessType = YaccaiAccessType.Private;
        }

        public YaccaiVal(YaccaiType t, Object contents)
        {
            m_contents = contents;
            m_type = t;
            m_accessType = YaccaiAccessType.Public;
        }

        public YaccaiVal(YaccaiType t, Object contents, YaccaiAccessType yt)
        {
            m_contents = contents;
            m_type = t;
            m_accessType = yt;
        }

        /// <summary>
        /// Non-object values return their raw contents. A String object unwraps to its stored .NET
        /// string, and any other object is passed as the YObject itself. Example:
        /// YStringObject("hi").Marshall() returns the .NET string "hi".
        /// </summary>
        public Object Marshall()
        {
            if (this.m_type != YaccaiType.OBJECT)
            {
                return m_contents;
            }
            YObject yobj = (YObject)this.m_contents;
            String yobjType = yobj.m_yclass.m_strName;
            switch (yobjType)
            {
                case "Object":
                    return yobj;
                case "String":
                    return (String)yobj.m_instanceVars["2contents"];
                default:
                    return yobj;
            }
        }

        /// <summary>
        /// This converts a .NET result to a script value. Int32, Double and Char keep their raw
        /// values. A string becomes a script String object. A YaccaiVal is returned unchanged.
        /// Anything else becomes CSOBJ, and null becomes NULL.
        /// </summary>
        public static YaccaiVal UnMarshall(Object obj)
        {
            // Null becomes a NULL value before GetType could be called on it.
            if (obj == null)
                return new YaccaiVal(YaccaiType.NULL, null);
            String type = obj.GetType().FullName;
            YaccaiType ytype = YaccaiType.NULL;
            // Dispatch is on the full type name string. Any type not listed becomes CSOBJ; for
            // example, a returned System.Boolean or System.Int64 is wrapped in a CSharpObject
            // rather than mapped to a script number.
            switch (type)
            {
                case "System.Int32":
                    ytype = YaccaiType.INT;
                    break;
                case "System.Double":
                    ytype = YaccaiType.DOUBLE;
                    break;
                case "System.String":
                    return NativeObjects.YStringObject((String)obj);
                case "System.Char":
                    ytype = YaccaiType.CHAR;
                    break;
                // Values that are already script values pass through unchanged, without being
                // wrapped again.
                case "Yaccai.YaccaiVal":
                    return (YaccaiVal)obj;
                // A YObject is not mentioned in the summary above; it comes back as an OBJECT
                // value.
                case "Yaccai.YObject":
                    ytype = YaccaiType.OBJECT;
                    break;
                default:
                    // A result that is already a CSharpObject is kept as is rather than wrapped a
                    // second time.
                    if (!type.Contains("Yaccai.CSharpObject"))
                    {
                        obj = new CSharpObject(obj.GetType(), obj);
                    }
                    ytype = YaccaiType.CSOBJ;
                    break;
            }
            return new YaccaiVal(ytype, obj);
        }

        /// <summary>
        /// Objects report their class. CLASS and AGENT values are their own class, and every other
        /// kind gives null.
        /// </summary>
        public YClass GetClass()
        {
            switch (this.m_type)
            {
                case YaccaiType.OBJECT:
                    YObject yobj = ((YObject)this.m_contents);
                    return yobj.m_yclass;
                case YaccaiType.CLASS:
                case YaccaiType.AGENT:
                    return (YClass)this.m_contents;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only INT 0, DOUBLE 0.0 and NULL count as false. Every other kind is true, including
        /// CHAR, CSOBJ and an empty String object; for example, a CHAR value holding '\0' is still
        /// true.
        /// </summary>
        public bool IsFalseVal()
        {
            switch (m_type)
            {
                case YaccaiType.INT:
                    return ((int)m_contents == 0);
                case YaccaiType.DOUBLE:
                    return ((double)m_contents == 0.0);
                case YaccaiType.NULL:
                    return true;
                case YaccaiType.OBJECT:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only CHAR, INT, DOUBLE and NULL render their value; every other kind, a String object
        /// included, prints the placeholder "YaccaiVal". Doubles use .NET's default formatting for
        /// the current culture.
        /// </summary>
        public override String ToString()
        {
            switch (m_type)
            {
                case YaccaiType.CHAR:
                    return ((char)m_contents).ToString();
                case YaccaiType.INT:
                    return ((int)m_contents).ToString();
                case YaccaiType.DOUBLE:
                    return ((double)m_contents).ToString();
                case YaccaiType.NULL:
                    return "null";
                default:
                    return "YaccaiVal";
            }
        }
    }
}
