/*
 * Defines the parse-tree node classes for the Yaccai language, plus a few small records used when
 * processes exchange messages. Expr is the central node: it stores one object in m_contents and an
 * ExprType tag that says how to cast it, and each node kind has a ToString that rebuilds
 * source-like text by recursing into its child Expr values. ReduceResult is shared between a
 * waiting thread and message handlers: handlers shrink its pending set, and its AutoResetEvent is
 * signalled once every request has been sent and no process is still pending. LinkedList<T> here
 * is a thin wrapper over ArrayList that is declared in the Yaccai namespace, so inside this
 * namespace it takes precedence over System.Collections.Generic.LinkedList<T>.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;

namespace Yaccai
{
    /// <summary>
    /// Pairs a host name with a port number; the constructor stores both values exactly as given.
    /// </summary>
    class YProcAddress
    {
        public string m_strHostName;
        public int m_nPort;

        public YProcAddress(string strHost, int nPort)
        {
            m_strHostName = strHost;
            m_nPort = nPort;
        }
    }


   /* Class used to buffer messages from the parser*/
    class YMpiMsg
    {
        /// <summary>
        /// Name of the communicator the message belongs to; it is kept next to the source and
        /// destination ids so a buffered message can be matched later.
        /// </summary>
        public string m_strCommName;
        public int m_nSrc;
        public int m_nDst;
        public string m_strContents;

        /// <summary>
        /// Stores the four values as given; the contents are kept as a raw string.
        /// </summary>
        public YMpiMsg(int nSrc, int nDst, string strCommName, string strContents)
        {
            m_nSrc = nSrc;
            m_nDst = nDst;
            m_strCommName = strCommName;
            m_strContents = strContents;
        }
    }

    /* Class used to buffer the result tuples for reduce operation.
     * Mantain list of procIDs whose value has not been received,
     * a tuple (proc id : val) for every proc we received its value.
     * 
     * AutoResetEvent is used to block the root node until all acccess is 
     * completed (either all value received or some process terminate).
     * */
    class ReduceResult
    {

        /// <summary>
        /// Ids of processes whose value is still expected; entries are removed either when a value
        /// arrives or when the process exits.
        /// </summary>
        public Collection<int> m_pendingProcIdSet;
        /// <summary>
        /// Maps a process id to the YaccaiVal it sent; a Hashtable allows at most one entry per id.
        /// </summary>
        public Hashtable m_valSet;
        /// <summary>
        /// The operand value supplied when the reduce starts, kept beside the collected results.
        /// </summary>
        public YaccaiVal m_opVal;

        /// <summary>
        /// Created unsignalled. As an AutoResetEvent it releases one waiting thread and then resets
        /// itself.
        /// </summary>
        public AutoResetEvent m_readyEvent;
        /// <summary>
        /// Must be true before either AddValue or RemoveId can signal the event; while it is false,
        /// emptying the pending set does not wake the waiter.
        /// </summary>
        public bool m_bAllRequestSent;
        public int m_nProcId;

        /// <summary>
        /// Starts with an empty pending set, no values and the event unsignalled; m_nProcId is not
        /// assigned here and keeps the int default of 0.
        /// </summary>
        public ReduceResult(YaccaiVal opVal)
        {
            m_pendingProcIdSet = new Collection<int>();
            m_valSet = new Hashtable();
            m_opVal = opVal;
            m_readyEvent = new AutoResetEvent(false);
            m_bAllRequestSent = false;
        }

        /* Called by the function that handle REDUCE_VAL_RESULT msg. If we are 
         * waiting for this proc, remove it from PendingProcIdSet and add it
         * to the value list.
         * */
        public void AddValue(int nProcId, YaccaiVal val)
        {
            // Hashtable.Add throws ArgumentException if this id already has a value, so a second
            // result from the same process fails here before the pending set is touched.
            lock (m_valSet)
            {
                m_valSet.Add(nProcId, val);
            }

            lock (m_pendingProcIdSet)
            {
                // Collection.Remove returns false and changes nothing when the id is not pending,
                // so values from ids that were never added still land in m_valSet.
                m_pendingProcIdSet.Remove(nProcId);
            }

            // Example: with two pending ids and the flag set, the first value leaves Count at 1
            // and nothing happens; the second brings Count to 0 and releases the waiter.
            if (m_bAllRequestSent && m_pendingProcIdSet.Count == 0)
            {
                m_readyEvent.Set();
            }
        }

        /* Called by the functino that handles ExitMsg. 
         * */
        public void RemoveId(int nProcId)
        {
            // Same completion rule as AddValue, but no value is recorded, so the waiter sees fewer
            // entries in m_valSet than processes that were asked.
            lock (m_pendingProcIdSet)
            {
                m_pendingProcIdSet.Remove(nProcId);
            }

            if (m_bAllRequestSent && m_pendingProcIdSet.Count == 0)
            {
                m_readyEvent.Set();
            }
        }
    }


    /* Class to buffer noninterpreted remote exec expression */
    class RemoteEvalExpr
    {
        /// <summary>
        /// Expression text that has not been parsed yet, stored with the operator string and the
        /// socket it arrived on.
        /// </summary>
        public string m_expr;
        public string m_op;
        public int m_nId;
        public Socket m_sock;
        public int m_nSrc;
        public string m_strCommName;

        /// <summary>
        /// The arguments are stored in a different order than they are declared, but each one lands
        /// in its matching field.
        /// </summary>
        public RemoteEvalExpr(string expr, string op, int nId, Socket s, int nSrc, string strCommName)
        {
            m_expr = expr;
            m_sock = s;
            m_nId = nId;
            m_nSrc = nSrc;
            m_strCommName = strCommName;
            m_op = op;
        }

    }
    
    /// <summary>
    /// Holds one YaccaiAccessType value inside a class instance, so the value is passed by
    /// reference rather than copied as an enum.
    /// </summary>
    class YaccaiAccessTypeWrapper
    {
        public YaccaiAccessType m_accessType;

        public YaccaiAccessTypeWrapper(YaccaiAccessType y)
        {
            m_accessType = y;
        }
    }
    
    /// <summary>
    /// Holds one OperatorType value inside a class instance, in the same way as
    /// YaccaiAccessTypeWrapper.
    /// </summary>
    class OperatorTypeWrapper 
    {
        public OperatorType m_type;

        public OperatorTypeWrapper(OperatorType t)
        {
            m_type = t;
        }
    }

    /// <summary>
    /// List with array storage: indexing and AddLast are cheap, while AddFirst and RemoveFirst
    /// shift every element. Items are stored as object and cast back to T on read.
    /// </summary>
    class LinkedList<T>
    {
        private ArrayList m_arrayList;

        public int Count { get { return m_arrayList.Count; } }

        public LinkedList()
        {
            m_arrayList = new ArrayList();
        }
        public void AddLast(T obj)
        {
            m_arrayList.Add(obj);
        }

        /// <summary>
        /// ArrayList.Insert at 0 moves all existing items up one slot, so building a list
        /// front-first costs time proportional to the list length for each call.
        /// </summary>
        public void AddFirst(T obj)
        {
            m_arrayList.Insert(0, obj);
        }

        /// <summary>
        /// Same as AddLast; both append at the end.
        /// </summary>
        public void Add(T obj)
        {
            m_arrayList.Add(obj);
        }

        /// <summary>
        /// Returns the non-generic ArrayList enumerator, so foreach with a typed loop variable
        /// casts each element as it goes.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_arrayList.GetEnumerator();
        }

        public void Clear()
        {

            m_arrayList.Clear();
        }

        public T this[int index]
        {
            get
            {
                // An index outside 0..Count-1 makes ArrayList throw ArgumentOutOfRangeException; a
                // stored item of another type fails the cast to T.
                return (T)m_arrayList[index];
            }
            set
            {
                m_arrayList[index] = value;
            }
        }

        /// <summary>
        /// ArrayList.Sort uses the default comparer, so the elements must implement IComparable.
        /// YaccaiClassSignature relies on this to put member-name strings in order.
        /// </summary>
        public void Sort()
        {
            m_arrayList.Sort();
        }

        public void RemoveFirst()
        {
            // Removing from an empty list does nothing instead of throwing.
            if (m_arrayList.Count < 1)
            {
                return;
            }
            m_arrayList.RemoveAt(0);
        }

        public T First
        {
            get
            {
                // Unlike RemoveFirst, reading First on an empty list throws.
                if (m_arrayList.Count < 1)
                {
                    throw new Exception("Array index out of range");
                }
                return (T)m_arrayList[0];
            }
        }
    }

    /// <summary>
    /// Source location attached to nodes. The line and column are stored as given, and nothing
    /// checks their range.
    /// </summary>
    class SrcPos
    {
        public string m_strFileName;
        public int m_nLine;
        public int m_nCol;

        public SrcPos(string fn, int nLine, int nCol)
        {
            m_strFileName = fn; m_nLine = nLine; m_nCol = nCol;
        }

        public override string ToString()
        {
            string s = m_strFileName;
            s += " : (" + m_nLine + ", " + m_nCol + ")";

            return s;
        }
    }

    /// <summary>
    /// Pairs a member name with the expression that gives its value.
    /// </summary>
    class MemberVarExprPair
    {
        public string m_strName;
        public Expr m_expr;

        public MemberVarExprPair(string n, Expr val)
        {
            m_strName = n;
            m_expr = val;
        }
    }
    /*
     * Expr
     * Contents can be:
     * -int
     * -string
     * -double
     * -char
     * -Expr
     * -ExprOperator
     * -ExprSubscript
     * -ExprAttref
     * -ExprFuncCall
     * -ExprAssignment
     * -ExprObjectAllocation
     * -ExprBelief
     * -ExprCreate
     * -ExprRegexExpr
     * */

    class Expr
    {
        /// <summary>
        /// Tag that decides how m_contents is cast in ToString and, presumably, by the code that
        /// reads Contents; it is fixed at construction because it has no setter.
        /// </summary>
        private ExprType m_type;
        private object m_contents;
        private SrcPos m_pos;

        public Expr(int n, SrcPos p)
        {
            // The int is boxed into m_contents. Contents therefore returns an object that must be
            // unboxed as int, not as any other numeric type.
            m_contents = n;
            m_type = ExprType.LiteralInt;
            m_pos = p;
           
        }

        public Expr(double d, SrcPos p)
        {
            m_contents = d;
            m_type = ExprType.LiteralDouble;
            m_pos = p;
        }

        public Expr(char ch, SrcPos p)
        {
            m_contents = ch;
            m_type = ExprType.LiteralChar;
            m_pos = p;
        }

        /// <summary>
        /// Used for string-carrying kinds: the caller chooses the tag, for example LiteralString or
        /// Var. ToString handles both by returning the string unchanged.
        /// </summary>
        public Expr(ExprType type, string str, SrcPos p)
        {
            m_type = type;
            m_contents = str;
            m_pos = p;
        }

        /// <summary>
        /// Used for kinds that wrap a single child Expr, such as Expression (printed in
        /// parentheses) or StopEvalExpr (printed as @{...}).
        /// </summary>
        public Expr(ExprType type, Expr exp, SrcPos p)
        {
            m_pos = p;
            m_contents = exp;
            m_type = type;
        }

        public Expr(ExprOperator e, SrcPos p)
        {
            m_contents = e;
            m_type = ExprType.Operator;
            m_pos = p;
        }
        public Expr(ExprSubscript e, SrcPos p)
        {
            m_contents = e;
            m_type = ExprType.Subscript;
            m_pos = p;
        }
        public Expr(ExprAttref e, SrcPos p)
        {
            m_contents = e;
            m_type = ExprType.AttributeRef;
            m_pos = p;
        }

        public Expr(ExprFuncCall e, SrcPos p)
        {
            m_contents = e;
            m_type = ExprType.FuncCall;
            m_pos = p;
        }
        public Expr(ExprAssignment a, SrcPos p)
        {
            m_contents = a;
            m_type = ExprType.Assignment;
            m_pos = p;
        }

        public Expr(ExprObjectAllocation oa, SrcPos p)
        {
            m_contents = oa;
            m_type = ExprType.ObjectAllocation;
            m_pos = p;
        }

        public Expr(ExprBelief b, SrcPos p)
        {
            m_contents = b;
            m_type = ExprType.BeliefExpr;
            m_pos = p;
        }

        public Expr(ExprCreate c, SrcPos p)
        {
            m_contents = c;
            m_type = ExprType.Create;
            m_pos = p;
        }

        public Expr(ExprRegexExpr regexExp, SrcPos p)
        {
            m_contents = regexExp;
            m_type = ExprType.RegexExpr;
            m_pos = p;
        }

        public ExprType Type
        {
            get
            {
                return m_type;
            }
        }

        public object Contents
        {
            get
            {
                return m_contents;
            }

        }

        /// <summary>
        /// The only mutable part of an Expr: the position can be replaced after construction, while
        /// the type and contents cannot.
        /// </summary>
        public SrcPos Pos
        {
            set
            {
                m_pos = value;
            }
            get
            {
                return m_pos;
            }
        }

        public override string ToString()
        {
            // Casts m_contents according to the tag. A tag that does not match what the
            // constructor stored would throw InvalidCastException here.
            switch (m_type)
            {
                case ExprType.LiteralChar:
                    return ((char)m_contents).ToString();
                case ExprType.LiteralDouble:
                    return ((double)m_contents).ToString();
                case ExprType.LiteralInt:
                    return ((int)m_contents).ToString();
                case ExprType.LiteralString:
                    return ((string)m_contents);
                case ExprType.Var:
                    return (string)m_contents;
                case ExprType.AttributeRef:
                    return ((ExprAttref)m_contents).ToString();
                case ExprType.Operator:
                    return ((ExprOperator)m_contents).ToString();
                case ExprType.Subscript:
                    return ((ExprSubscript)m_contents).ToString();
                case ExprType.FuncCall:
                    return ((ExprFuncCall)m_contents).ToString();
                case ExprType.Assignment:
                    return ((ExprAssignment)m_contents).ToString();
                case ExprType.BeliefExpr:
                    return ((ExprBelief)m_contents).ToString();
                case ExprType.Create:
                    return ((ExprCreate)m_contents).ToString();
                case ExprType.ObjectAllocation:
                    return ((ExprObjectAllocation)m_contents).ToString();
                case ExprType.Expression:
                    // Example: an Expression tag wrapping the operator node for 1 + 2 prints "(1 +
                    // 2)".
                    return "(" + ((Expr)m_contents).ToString() + ")";
                case ExprType.StopEvalExpr:
                    return "@{" + ((Expr)m_contents).ToString() + "}";
                case ExprType.RegexExpr:
                    return ((ExprRegexExpr)m_contents).ToString();
                default:
                    // Tags with no case here are printed with their raw type and contents instead
                    // of throwing.
                    return "Unknown expr type: type = " + m_type + ", contents = " + m_contents;
            }
        }
    }

    /// <summary>
    /// Applies a postfix repetition mark (+, * or ?) to an inner expression.
    /// </summary>
    class ExprRegexExpr
    {
        public Expr m_expr;
        public RegexOpType m_opType;

        public ExprRegexExpr(string strType, Expr exp)
        {
            m_expr = exp;
            // Any string other than "+", "*" or "?" maps to RegexOpType.None, and None adds no
            // suffix when printed.
            switch (strType)
            {
                case "+":
                    m_opType = RegexOpType.Plus;
                    break;
                case "*":
                    m_opType = RegexOpType.Star;
                    break;
                case "?":
                    m_opType = RegexOpType.Question;
                    break;
                default:
                    m_opType = RegexOpType.None;
                    break;
            }
        }

        public override string ToString()
        {
            string s = "";
            // A null inner expression prints only the suffix, for example "*".
            if (m_expr != null)
            {
                s = m_expr.ToString();
            }

            switch (m_opType)
            {
                case RegexOpType.Plus:
                    s += "+";
                    break;
                case RegexOpType.Question:
                    s += "?";
                    break;
                case RegexOpType.Star:
                    s += "*";
                    break;
            }

            return s;
        }

    }

    /// <summary>
    /// Indexing node: m_base[m_index]. Both children must be non-null for ToString.
    /// </summary>
    class ExprSubscript
    {
        public Expr m_base;
        public Expr m_index;

        public ExprSubscript(Expr e1, Expr e2)
        {
            m_base = e1;
            m_index = e2;
        }

        public override string ToString()
        {
            return m_base.ToString() + "[" + m_index.ToString() + "]";
        }
    }
    /// <summary>
    /// Member access node printed as base.field. The field is itself an Expr, normally a name.
    /// </summary>
    class ExprAttref
    {
        public Expr m_base;
        public Expr m_field;

        public ExprAttref(Expr b, Expr f)
        {
            m_base = b;
            m_field = f;
        }

        public override string ToString()
        {
            return m_base.ToString() + "." + m_field.ToString();
        }
    }
    /// <summary>
    /// Operator node. m_fix decides how many entries of m_args are read: two for InFix, one for
    /// PreFix.
    /// </summary>
    class ExprOperator
    {
        public OperatorFixKind m_fix;
        public OperatorType m_type; /* UNINARY MINUS, PLUS, MINUS, STAR, ... */
        public ArrayList m_args;

        public ExprOperator(OperatorFixKind f, OperatorType t, ArrayList args)
        {
            m_fix = f;
            m_type = t;
            m_args = args;
        }

        /// <summary>
        /// Each arm casts the entries of m_args to Expr, so the list must hold Expr objects with at
        /// least as many entries as the fix kind reads.
        /// </summary>
        public override string ToString()
        {
            Expr e1;
            Expr e2;
            string op;
            switch (m_fix)
            {
                case OperatorFixKind.InFix:
                    e1 = (Expr)m_args[0];
                    e2 = (Expr)m_args[1];
                    switch (m_type)
                    {
                        case OperatorType.BITWISE_AND:
                            op = " & ";
                            break;
                        case OperatorType.BITWISE_NOT:
                            op = " ~ ";
                            break;
                        case OperatorType.BITWISE_OR:
                            op = " | ";
                            break;
                        case OperatorType.BITWISE_XOR:
                            op = " ^ ";
                            break;
                        case OperatorType.AND:
                            op = " && ";
                            break;
                        case OperatorType.OR:
                            op = " || ";
                            break;
                        case OperatorType.LT:
                            op = " < ";
                            break;
                        case OperatorType.GT:
                            op = " > ";
                            break;
                        case OperatorType.GT_EQ:
                            op = " >= ";
                            break;
                        case OperatorType.LT_EQ:
                            op = " <= ";
                            break;
                        case OperatorType.EQ_EQ:
                            op = " == ";
                            break;
                        case OperatorType.PLUS:
                            op = " + ";
                            break;
                        case OperatorType.MINUS:
                            op = " - ";
                            break;
                        case OperatorType.MUL:
                            op = " * ";
                            break;
                        case OperatorType.MOD:
                            op = " % ";
                            break;
                        case OperatorType.DIV:
                            op = " / ";
                            break;
                        case OperatorType.DIFF:
                            op = " != ";
                            break;
                        default:
                            op = "Unknown operator";
                            break;
                    }
                    // Example: PLUS with the arguments 1 and x gives "1 + x", because each infix
                    // operator string already carries its own surrounding spaces.
                    return e1.ToString() + op + e2.ToString();
                case OperatorFixKind.PreFix:
                    e1 = (Expr)m_args[0];
                    switch (m_type)
                    {
                        case OperatorType.UMINUS:
                            op = "-";
                            break;
                        case OperatorType.UPLUS:
                            // Unary plus prints as nothing, so +x is shown as just "x".
                            op = "";
                            break;
                        case OperatorType.NOT:
                            op = "!";
                            break;
                        default:
                            op = "Unknown prefix op type";
                            break;
                    }
                    return op + e1.ToString();
                default:
                    return "Unknown operator";
            }

        }
    }


    /// <summary>
    /// Chained assignment: each primary in m_primaryList is paired with the operator at the same
    /// index in m_opList, and m_orTestExpr is the final right-hand side.
    /// </summary>
    class ExprAssignment
    {
        public LinkedList<Expr> m_primaryList;
        public LinkedList<OperatorType> m_opList; // Only Assignment Operators
        public Expr m_orTestExpr;

        public ExprAssignment(LinkedList<Expr> primaryList, LinkedList<OperatorType> opList, Expr orTest)
        {
            m_primaryList = primaryList;
            m_opList = opList;
            m_orTestExpr = orTest;
        }

        public override string ToString()
        {
            string s = "";
            if (m_primaryList != null)
            {
                // The two lists must have the same length. If they differ, or the operator list is
                // null, the whole process prints a message and exits rather than throwing.
                if (m_opList == null || m_primaryList.Count != m_opList.Count)
                {
                    Console.WriteLine("Bug: invalid assignment expression");
                    Environment.Exit(1);
                }
                int i = 0;
                // Example: primaries [a, b] with operators [=, +=] and right side c produce "a",
                // then OpType2Str(=), then "b", then OpType2Str(+=), then "c".
                foreach (Expr e in m_primaryList)
                {
                    s += e.ToString();
                    s += PrintUtil.OpType2Str(m_opList[i]);
                    i++;
                }
                s += m_orTestExpr.ToString();

            }
            // When m_primaryList is null the result is the empty string, and m_orTestExpr is not
            // printed.
            return s;
        }
    }



    /// <summary>
    /// Object creation in one of two forms: a named class with constructor arguments and an
    /// optional body, or an anonymous object built from member names paired with expressions. The
    /// constructor used decides which fields are null.
    /// </summary>
    class ExprObjectAllocation
    {
        public string m_strClassName;
        public LinkedList<string> m_memberList;
        public LinkedList<Expr> m_exprList;
        public LinkedList<Expr> m_bodyLst;

        public ExprObjectAllocation(string strClassName, LinkedList<Expr> exprList, LinkedList<Expr> bodyLst)
        {
            m_strClassName = strClassName;
            m_exprList = exprList;
            m_memberList = null;
            m_bodyLst = bodyLst;
        }

        /// <summary>
        /// Anonymous form: the class name is null and m_bodyLst stays at its default of null.
        /// </summary>
        public ExprObjectAllocation(LinkedList<string> memberList, LinkedList<Expr> exprList)
        {
            m_memberList = memberList;
            m_exprList = exprList;
            m_strClassName = null;
        }

        public override string ToString()
        {
            string s = "new ";
            if (m_strClassName != null)
            {
                s += m_strClassName;
            }

            int i = 0;

            // A non-null member list selects the {name = value} form; otherwise the
            // constructor-call form is printed.
            if (m_memberList != null)
            {
                s += "{";

                // Names and values are paired by index, up to the shorter of the two lists.
                // Example: members [x, y] with values [1, 2] give "new {x = 1, y = 2}"; with no
                // values the result is "new {}".
                if (m_exprList.Count > 0 && m_memberList.Count > 0)
                {
                    s += m_memberList[i] + " = " + m_exprList[i].ToString();
                    i = 1;

                    for (; i < m_memberList.Count && i < m_exprList.Count; i++)
                    {
                        s += ", " + m_memberList[i] + " = " + m_exprList[i].ToString();
                    }
                }

                s += "}";
            }
            else
            {
                // Example: class Point with arguments 1 and 2 gives "new Point(" + List2Str of the
                // arguments + ")"; a body list adds " {...}" after it.
                s += "(";
                s += PrintUtil.List2Str<Expr>(m_exprList);
                s += ")";

                if (m_bodyLst != null)
                {
                    s += " {";
                    s += PrintUtil.List2Str<Expr>(m_bodyLst);
                    s += "}";
                }
            }

            return s;
        }
    }

    /// <summary>
    /// Identifies an object shape by an optional class name and an optional set of member names.
    /// The names are sorted when the signature is built, so member order in the source does not
    /// affect equality.
    /// </summary>
    class YaccaiClassSignature
    {
        public string m_strClassName;
        public LinkedList<string> m_memberList;

        public YaccaiClassSignature(string className)
        {
            m_strClassName = className;
            m_memberList = null;
        }

        public YaccaiClassSignature(LinkedList<string> memberList)
        {
            // Sorts the caller's list in place, so the caller sees it reordered as well. A null
            // list throws at the Sort call.
            m_memberList = memberList;
            m_strClassName = null;
            memberList.Sort();
        }
        public YaccaiClassSignature(string className, LinkedList<string> memberList)
        {
            m_memberList = memberList;
            m_strClassName = className;
            m_memberList.Sort();
        }

        /// <summary>
        /// Two signatures are equal when their class names are both null or equal, and their member
        /// lists are both null or have the same length and equal names at each index. Sorting at
        /// construction makes the index comparison work.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            YaccaiClassSignature other = obj as YaccaiClassSignature;

            if (other == null)
            {
                return false;
            }

            bool bClassNameEql = false;

            if (m_strClassName == null)
            {
                if (other.m_strClassName == null)
                {
                    bClassNameEql = true;
                }
                else
                {
                    bClassNameEql = false;
                }
            }
            else if (other.m_strClassName != null &&
                      other.m_strClassName.Equals(m_strClassName))
            {
                bClassNameEql = true;
            }

            if (!bClassNameEql)
            {
                return false;
            }

            // If the class names match and both lists are null, the signatures are equal. If only
            // one list is null, they are not.
            if (m_memberList == null)
            {
                if (other.m_memberList == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (other.m_memberList == null)
                {
                    return false;
                }
            }

            if (m_memberList.Count != other.m_memberList.Count)
            {
                return false;
            }

            int i;

            for (i = 0; i < m_memberList.Count; i++)
            {
                string s = m_memberList[i];
                string st = other.m_memberList[i];

                if (!s.Equals(st))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same rules as Equals(object). C# picks this overload when the argument's
        /// static type is YaccaiClassSignature.
        /// </summary>
        public bool Equals(YaccaiClassSignature other)
        {
            if (other == null)
            {
                return false;
            }

            bool bClassNameEql = false;

            if (m_strClassName == null)
            {
                if (other.m_strClassName == null)
                {
                    bClassNameEql = true;
                }
                else
                {
                    bClassNameEql = false;
                }
            }
            else if (other.m_strClassName != null &&
                      other.m_strClassName.Equals(m_strClassName))
            {
                bClassNameEql = true;
            }

            if (!bClassNameEql)
            {
                return false;
            }

            if (m_memberList == null)
            {
                if (other.m_memberList == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (other.m_memberList == null)
                {
                    return false;
                }
            }

            if (m_memberList.Count != other.m_memberList.Count)
            {
                return false;
            }

            int i;

            for (i = 0; i < m_memberList.Count; i++)
            {
                string s = m_memberList[i];
                string st = other.m_memberList[i];

                if (!s.Equals(st))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a key string from the same fields that Equals compares, so equal signatures give
        /// equal hashes. Example: class "P" with members [y, x], sorted to [x, y], hashes the
        /// string "Px y ".
        /// </summary>
        public override int GetHashCode()
        {
            string s = "";

            if (m_strClassName != null)
            {
                s += m_strClassName;
            }
            else
            {
                // A null class name contributes ";" to the key, which separates it from a
                // signature whose class name is the empty string.
                s += ";";
            }

            if (m_memberList != null)
            {
                foreach (string s1 in m_memberList)
                {
                    s += s1 + " ";
                }
            }
            return s.GetHashCode();
        }

        /// <summary>
        /// Example: class "P" with members [x, y] prints "P{x, y}"; with no member list it prints
        /// only "P".
        /// </summary>
        public override string ToString()
        {
            string s = "";

            if (m_strClassName != null)
            {
                s += m_strClassName;
            }

            if (m_memberList != null)
            {
                s += "{";

                int i = 0;

                if (m_memberList.Count > 0)
                {
                    s += m_memberList[0];
                    i = 1;

                    for (; i < m_memberList.Count; i++)
                    {
                        s += ", " + m_memberList[i];
                    }
                }

                s += "}";
            }
            return s;
        }
    }

    /// <summary>
    /// Names an object together with the subset of its members to keep. A null member list means no
    /// projection list is given.
    /// </summary>
    class BeliefProjection
    {
        public string m_strObjName;
        public LinkedList<string> m_memberNameList;

        public BeliefProjection(string objName)
        {
            m_strObjName = objName;
            m_memberNameList = null;
        }

        public BeliefProjection(string objName, LinkedList<string> memberList)
        {
            m_strObjName = objName;
            m_memberNameList = memberList;
        }

        public override string ToString()
        {
            string s = "";

            s += m_strObjName;

            // A null or empty member list prints only the object name. Example: "p" with [x, y]
            // prints "p {x, y}".
            if (m_memberNameList != null && m_memberNameList.Count > 0)
            {
                int i = 0;

                s += " {" + m_memberNameList[0];

                i = 1;
                for (; i < m_memberNameList.Count; i++)
                {
                    s += ", " + m_memberNameList[i];
                }
                s += "}";
            }

            return s;
        }
    }
    /// <summary>
    /// Belief operation node. m_type decides which fields are meaningful: m_expr is the fact for
    /// AddFact but the join condition for Join, and the signature is set only for Remove and Query.
    /// </summary>
    class ExprBelief
    {
        public BeliefExprType m_type;
        public Expr m_expr;
        public YaccaiClassSignature m_signature;
        public BeliefProjection m_projection;
        public Expr m_filterExpr;

        /* Join */
        public Expr m_exprJoin1;
        public Expr m_exprJoin2;

        /* insert fact */
        public ExprBelief(Expr e)
        {
            m_type = BeliefExprType.AddFact;
            m_expr = e;
        }

        /* belief retraction && belief query */
        public ExprBelief(BeliefExprType t, YaccaiClassSignature s, BeliefProjection p, Expr filter)
        {
            m_type = t;
            m_filterExpr = filter;
            m_signature = s;
            m_projection = p;
        }

        /* join */
        public ExprBelief(Expr expr1, Expr expr2, Expr on, BeliefProjection p, Expr filter)
        {
            m_type = BeliefExprType.Join;
            m_exprJoin1 = expr1;
            m_exprJoin2 = expr2;
            m_expr = on;
            m_projection = p;
            m_filterExpr = filter;
        }

        public override string ToString()
        {
            string s = "";
            // String concatenation turns null operands into "", so missing parts simply disappear.
            // A filter is printed only when a projection is present.
            switch (m_type)
            {
                case BeliefExprType.AddFact:
                    s += "belief fact " + m_expr;
                    break;
                case BeliefExprType.Remove:
                    s += "belief remove " + m_signature;

                    /* projection + selection */
                    if (m_projection != null)
                    {
                        s += " as " + m_projection;

                        if (m_filterExpr != null)
                        {
                            s += " where " + m_filterExpr;
                        }

                    }

                    break;
                case BeliefExprType.Query:
                    s += "belief query " + m_signature;

                    /* projection + selection */
                    if (m_projection != null)
                    {
                        // Example: signature P{x, y}, projection p {x} and filter f print "belief
                        // query P{x, y} as p {x} where f".
                        s += " as " + m_projection;

                        if (m_filterExpr != null)
                        {
                            s += " where " + m_filterExpr;
                        }
                    }
                    break;
                case BeliefExprType.Join:
                    s += "belief join " + (m_exprJoin1.ToString()) + " join " +
                        m_exprJoin2 + " on " + m_expr;

                    if (m_projection != null)
                    {
                        s += " as " + m_projection;

                        if (m_filterExpr != null)
                        {
                            s += " where " + m_filterExpr;
                        }
                    }
                    break;
                default:
                    s = "Error: unknown belief expr type";
                    break;
            }

            return s;
        }


    }


    /// <summary>
    /// Agent creation: class name, constructor arguments and an optional host expression that says
    /// where to create it.
    /// </summary>
    class ExprCreate
    {
        public string m_agentClassName;
        public LinkedList<Expr> m_exprList;
        public Expr m_exprHostname;

        public ExprCreate(string n, LinkedList<Expr> exprList, Expr exprHost)
        {
            m_agentClassName = n;
            m_exprList = exprList;
            m_exprHostname = exprHost;
        }

        public override string ToString()
        {
            string s = "new ";
            s += m_agentClassName;
            s += "(";
            
            // Example: class A with arguments [1, 2] and host h prints "new A(1, 2) at h"; with no
            // host the " at ..." part is left out.
            if (m_exprList != null && m_exprList.Count > 0)
            {
                int i = 0;
                s += m_exprList[i].ToString();
                i = 1;

                for (; i < m_exprList.Count; i++)
                {
                    s += ", " + m_exprList[i];
                }
            }

            s += ")";

            if (m_exprHostname != null)
            {
                s += " at " + m_exprHostname.ToString();
            }

            return s;
        }

    }
    /// <summary>
    /// Call node: m_f is the callee expression, and m_args holds the argument objects, each printed
    /// through its own ToString.
    /// </summary>
    class ExprFuncCall
    {
        public Expr m_f;
        public ArrayList m_args;

        public ExprFuncCall(Expr f, ArrayList args)
        {
            m_f = f;
            m_args = args;
        }

        public override string ToString()
        {
            string s = "(";
            // Example: callee f with arguments a and b prints "f(a, b)"; a null or empty argument
            // list prints "f()".
            if (m_args != null && m_args.Count > 0)
            {
                int i = 0;
                s += m_args[0];
                i = 1;

                for (; i < m_args.Count; i++)
                {
                    s += ", " + m_args[i].ToString();
                }

            }

            s += ")";

            return (m_f.ToString() + s);
        }
       
    }
    /// <summary>
    /// One arm of a match: a list of pattern expressions and the statement to run for them.
    /// </summary>
    class YaccaiMatchPair
    {
        public LinkedList<Expr> m_exprList;
        public Stmt m_stmt;

        public YaccaiMatchPair(LinkedList<Expr> expList, Stmt s)
        {
            m_exprList = expList;
            m_stmt = s;
        }
    }
    /// <summary>
    /// Trailer that follows a primary expression: m_type says how to read the untyped m_contents.
    /// The two-argument constructor leaves the position null.
    /// </summary>
    class ExprTrailer
    {
        public TrailerType m_type;
        public object m_contents;
        public SrcPos m_pos;

        public ExprTrailer(TrailerType t, object c)
        {
            m_type = t;
            m_contents = c;
            m_pos = null;
        }

        public ExprTrailer(TrailerType t, object c, SrcPos p)
        {
            m_type = t;
            m_contents = c;
            m_pos = p;
        }
    }
    /// <summary>
    /// Match statement: a subject expression tested against an ordered list of arms.
    /// </summary>
    class MatchStmt
    {
        public Expr m_subjectExpr;
        public LinkedList<YaccaiMatchPair> m_targetList;

        public MatchStmt(Expr subj, LinkedList<YaccaiMatchPair> targetList)
        {
            m_subjectExpr = subj;
            m_targetList = targetList;
        }

        public override string ToString()
        {
            string s = "match ";
            if (m_subjectExpr != null)
            {
                s += m_subjectExpr;
            }
            s += " with {\n";
            
            // Each arm is printed on its own line as "p1, p2 -> stmt"; an arm with no patterns
            // prints just " -> stmt".
            foreach (YaccaiMatchPair p in m_targetList)
            {
                if (p.m_exprList != null && p.m_exprList.Count > 0)
                {
                    int i = 0;
                    s += p.m_exprList[0].ToString();
                    i = 1;

                    for (; i < p.m_exprList.Count; i++)
                    {
                        s += ", " + p.m_exprList[i];
                    }
                }

                s += " -> ";
                s += p.m_stmt;
                s += "\n";
            }

            s += "}\n";

            return s;
        }
    }
    class IfStmt
    {
        public Expr m_expr;
        public Stmt m_trueBranch;
        public Stmt m_falseBranch; //can be null


        public IfStmt(Expr e, Stmt trueBranch, Stmt falseBranch)
        {
            m_expr = e;
            m_trueBranch = trueBranch;
            m_falseBranch = falseBranch;
        }

        /// <summary>
        /// The branch statement is appended right after " )" with no separator, and an else branch
        /// starts on a new line. Example: "if( c )" followed by the text of the true branch.
        /// </summary>
        public override string ToString()
        {
            string s = "if( ";
            s += m_expr;
            s += " )";

            s += m_trueBranch;

            if (m_falseBranch != null)
            {
                s += "\nelse ";
                s += m_falseBranch;
            }

            return s;
        }
    }
    class WhileStmt
    {
        public Expr m_expr;
        public Stmt m_stmt;

        public WhileStmt(Expr e, Stmt s)
        {
            m_expr = e;
            m_stmt = s;
        }

        /// <summary>
        /// Prints "while( cond )" followed directly by the body statement's text.
        /// </summary>
        public override string ToString()
        {
            string s = "while( ";
            s += m_expr;
            s += " )";

            s += m_stmt;

            return s;
        }
    }
}
