/*
 * Enumerations that classify the interpreter's operators, expressions, statements, value types,
 * access levels and related kinds.
 */
namespace Yaccai
{
    enum OperatorType
    {
        /// <summary>
        /// PLUS is pinned to 0 and later members take consecutive values, so each operator's value
        /// equals its position in this list.
        /// </summary>
        PLUS = 0,
        MINUS,
        MUL,
        DIV,
        MOD,
        UPLUS,
        UMINUS,
        LT,
        GT,
        LT_EQ,
        GT_EQ,
        EQ_EQ,
        DIFF,
        NOT,
        AND,
        OR,
        PLUS_EQ,
        MINUS_EQ,
        MUL_EQ,
        DIV_EQ,
        MOD_EQ,
        GT_GT,
        LT_LT,
        GT_GT_EQ,
        LT_LT_EQ,
        BITWISE_OR,
        BITWISE_AND,
        BITWISE_XOR,
        BITWISE_NOT,
        BITWISE_OR_EQ,
        BITWISE_AND_EQ,
        BITWISE_XOR_EQ,
        /// <summary>
        /// Since values run consecutively from 0, EQ being last gives it the highest value, equal
        /// to the number of operators declared before it.
        /// </summary>
        EQ //keep me last
    } ;
    /// <summary>
    /// Says whether an operator sits between, before or after its operand.
    /// </summary>
    enum OperatorFixKind
    {
        InFix,
        PreFix,
        PostFix
    }
    enum ExprType
    {
        LiteralInt,
        LiteralDouble,
        LiteralString,
        LiteralChar,
        Var,
        Operator,
        Subscript,
        AttributeRef,
        FuncCall,
        Assignment,
        ObjectAllocation,
        BeliefExpr,
        Create,
        RegexExpr,
        StopEvalExpr, //used to stop evaluation - used in heirarchies
        Expression
    } ;
    enum StmtKind
    {
        /// <summary>
        /// Expression is fixed at 0, and the rest follow in order.
        /// </summary>
        Expression = 0,
        Return, 
        If,
        While,
        For,
        Break,
        Continue,
        MethodDeclaration,
        ClassDeclaration,
        AgentClassDeclaration,
        Include,
        PlanDeclaration,
        DoWhile,
        Switch,
        ForEach,
        LabelDeclaration,
        Nop,
        Block, //used to simulate begin/end blocks in other languages
        PlanPar,
        PlanAnd,
        PlanOr, 
        MemberVarDeclaration,
        Match,
    }
    enum YaccaiAccessType
    {
        Public = 0,
        Private,
        Protected
    }
    /// <summary>
    /// INT is 0, so the member order determines every value below; the existing "used" tags mark
    /// members as in use, and the untagged ones carry no tag.
    /// </summary>
    enum YaccaiType
    {
        INT = 0,
        DOUBLE,
        CHAR,
        STRING,
        CONTINUE, //used
        BREAK, //used
        NOT_FOUND,
        VOID, //used
        NULL, //used
        OBJECT, //used
        NFUNC,
        IFUNC, //used
        CLASS, //used
        ARRAY, //used
        AGENT,
        CSOBJ, //used
        CLASS_LIST, //used
        IPLAN,
        RETURN, //used
        CS_METHOD,
        RUNTIME_ERROR,
        IDELEGATE
    }
    /// <summary>
    /// Names which directory a lookup resolves from: the binary's directory or the current
    /// directory.
    /// </summary>
    enum LookupSubDirType
    {
        BIN_DIR,
        CUR_DIR
    }
    enum BeliefExprType
    {
        Query,
        Join,
        Remove,
        AddFact
    }
    enum TrailerType
    {
        Call,
        Subscript,
        AttributeRef
    }
    /// <summary>
    /// Star, Question and Plus correspond to the quantifier characters shown, while None stands for
    /// no quantifier.
    /// </summary>
    enum RegexOpType
    {
        Star, // '*'
        Question, // '?'
        Plus, // '+'
        None
    }
};
