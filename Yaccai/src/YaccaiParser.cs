/*
 * Declares the integer token types, their display names and the BitSet follow sets that a parser
 * built on the Antlr.Runtime Parser base class works with while matching input. Each token type is
 * one integer used in three ways: as a named constant, as an index into tokenNames when a token is
 * shown by name, and as a member of the follow sets. Each follow set belongs to one position in
 * one rule and lists the token types that may come next there, and the runtime consults such sets
 * to resynchronise after a mismatch. The static members are shared by every parser instance, while
 * m_strFileName belongs to each instance.
 */
using Antlr.Runtime;

namespace Yaccai
{
  internal partial class YaccaiParser : Parser
  {
    /// <summary>
    /// Each constant is a token type, and its value must equal the index of the same name in
    /// tokenNames. For example, TOK_KW_NEW = 4 matches tokenNames[4] and QUESTION = 99 matches
    /// the last entry. Changing a value without moving the name, or the reverse, makes error
    /// messages name the wrong token.
    /// </summary>
    public const int TOK_KW_ARROW = 27;
    /// <summary>
    /// The constants are not listed in numeric order, so their order on the page says nothing about
    /// tokenNames positions; only the numeric value links a constant to its name. For example,
    /// LETTER = 92 pairs with tokenNames[92], which reads "LETTER" and sits between CHAR_LITERAL at
    /// 91 and DIGIT at 93.
    /// </summary>
    public const int LETTER = 92;
    public const int TOK_KW_MATCH = 25;
    public const int DOUBLE_LITERAL = 89;
    public const int TOK_OP_OR = 47;
    public const int TOK_GT_GT = 36;
    /// <summary>
    /// EOF is -1, so it has no tokenNames slot, and using it as an index into the array would throw
    /// IndexOutOfRangeException. Code that turns a token type into a name must therefore handle -1
    /// before indexing. The FOLLOW_EOF_in_translation_unit and FOLLOW_EOF_in_yaccai_expr fields are
    /// named for this token.
    /// </summary>
    public const int EOF = -1;
    public const int TOK_KW_BELIEF = 19;
    public const int TOK_DIV_EQ = 51;
    public const int TOK_MUL = 33;
    /// <summary>
    /// The bracket pairs are spread out rather than grouped. LPAREN = 6 and RPAREN = 7 sit
    /// together, as do LBRACE = 8 and RBRACE = 9, but LBRACK = 22 and RBRACK = 23 come much later.
    /// Each name sits at the matching index in tokenNames, so slots 6 to 9 and 22 to 23 must keep
    /// this order.
    /// </summary>
    public const int RPAREN = 7;
    public const int TOK_BITWISE_OR = 28;
    public const int TOK_KW_FUNCTION = 77;
    public const int STRING_LITERAL = 90;
    /// <summary>
    /// TOK_EQ = 10 and TOK_EQ_EQ = 40 are different tokens. The assignment_expression and
    /// member_var_decl_stmt sets name TOK_EQ, while comp_operator names TOK_EQ_EQ. Swapping the two
    /// constants in a match would change which operator a position accepts.
    /// </summary>
    public const int TOK_EQ = 10;
    public const int TOK_KW_FACT = 14;
    public const int TOK_BITWISE_XOR = 45;
    public const int TOK_OP_NOT = 31;
    public const int TOK_KW_CLASS = 78;
    public const int TOK_KW_JOIN = 20;
    public const int COMMENT = 97;
    public const int TOK_KW_PRECOND = 82;
    public const int RBRACK = 23;
    public const int INT_LITERAL = 88;
    public const int RBRACE = 9;
    public const int LINE_COMMENT = 98;
    /// <summary>
    /// QUESTION is the only constant whose tokenNames entry is not its own identifier. Slot 99
    /// holds the quoted text '?', so a message naming this token shows '?' rather than QUESTION.
    /// QUESTION is also the highest value, so the array length equals QUESTION + 1, and any token
    /// numbered above 99 needs the array to grow to match.
    /// </summary>
    public const int QUESTION = 99;
    public const int TOK_KW_OR = 74;
    public const int TOK_KW_ON = 21;
    public const int TOK_BITWISE_XOR_EQ = 57;
    public const int TOK_DIFF = 43;
    public const int TOK_KW_CASE = 61;
    public const int TOK_KW_PUBLIC = 85;
    public const int NZ_DIGIT = 94;
    public const int TOK_KW_WHERE = 17;
    public const int TOK_KW_WHILE = 65;
    public const int TOK_KW_NEW = 4;
    public const int TOK_KW_SWITCH = 64;
    /// <summary>
    /// WS = 96, COMMENT = 97 and LINE_COMMENT = 98, like LETTER, DIGIT, NZ_DIGIT and
    /// EscapeSequence, have constants and names even though no follow set in this class names them.
    /// Their array entries still hold indices 92 to 98 in place, so dropping one entry would move
    /// '?' off index 99 and shift every later lookup.
    /// </summary>
    public const int WS = 96;
    public const int TOK_LT_LT_EQ = 53;
    public const int TOK_GT = 38;
    public const int TOK_KW_RETURN = 72;
    public const int TOK_PLUS = 30;
    public const int TOK_GT_GT_EQ = 54;
    public const int TOK_COMMA = 11;
    public const int TOK_KW_QUERY = 18;
    public const int TOK_MINUS_EQ = 49;
    public const int EscapeSequence = 95;
    public const int TOK_KW_ELSE = 60;
    public const int TOK_KW_CREATE = 12;
    public const int TOK_KW_IF = 59;
    public const int LBRACK = 22;
    public const int TOK_KW_AT = 13;
    public const int TOK_KW_AS = 16;
    public const int TOK_KW_INCLUDE = 84;
    public const int TOK_KW_IN = 69;
    public const int TOK_KW_EXTENDS = 79;
    public const int LBRACE = 8;
    public const int TOK_EQ_EQ = 40;
    public const int TOK_KW_AGENTCLASS = 80;
    public const int TOK_KW_PROTECTED = 87;
    public const int TOK_DOT = 24;
    public const int LPAREN = 6;
    public const int TOK_KW_DEFAULT = 62;
    public const int TOK_KW_WITH = 26;
    public const int TOK_BITWISE_AND = 44;
    public const int TOK_KW_CONTINUE = 70;
    public const int TOK_PLUS_EQ = 48;
    public const int TOK_COLON = 63;
    /// <summary>
    /// IDENTIFIER = 5 is the token type named most often by the follow sets below. For example, the
    /// set in FOLLOW_IDENTIFIER_in_foreach_stmt2971 belongs to the place where foreach_stmt matches
    /// type 5, and a name lookup for that type gives tokenNames[5], "IDENTIFIER".
    /// </summary>
    public const int IDENTIFIER = 5;
    public const int TOK_SEMICOLON = 58;
    public const int TOK_MOD = 35;
    public const int TOK_KW_FOR = 67;
    public const int DIGIT = 93;
    public const int TOK_KW_REMOVE = 15;
    public const int TOK_KW_MAINTAINS = 83;
    public const int TOK_MOD_EQ = 52;
    public const int TOK_BITWISE_AND_EQ = 56;
    public const int TOK_LT_LT = 37;
    public const int TOK_LT = 39;
    public const int TOK_GT_EQ = 41;
    public const int TOK_KW_STATIC = 76;
    public const int TOK_BITWISE_OR_EQ = 55;
    public const int TOK_KW_BREAK = 71;
    public const int TOK_KW_FOREACH = 68;
    public const int TOK_KW_PLAN = 81;
    public const int TOK_BITWISE_NOT = 32;
    public const int TOK_MUL_EQ = 50;
    public const int CHAR_LITERAL = 91;
    public const int TOK_KW_PRIVATE = 86;
    public const int TOK_DIV = 34;
    public const int TOK_KW_PAR = 73;
    public const int TOK_MINUS = 29;
    public const int TOK_LT_EQ = 42;
    public const int TOK_OP_AND = 46;
    public const int TOK_KW_DO = 66;
    /// <summary>
    /// TOK_KW_AND = 75 and TOK_KW_OR = 74 are keywords, separate from the operators TOK_OP_AND = 46
    /// and TOK_OP_OR = 47: the plan_and_stmt and plan_or_stmt sets name the keywords, and the
    /// and_test and or_test sets name the operators. Because C# copies const values into each use
    /// at compile time, a changed value takes effect only where the code using it is rebuilt. Its
    /// tokenNames entry has to move in the same edit.
    /// </summary>
    public const int TOK_KW_AND = 75;
    /// <summary>
    /// Entries 0 to 3 are the runtime's reserved slots for invalid, end-of-rule, down and up.
    /// Grammar tokens start at index 4, and the array holds 100 names, indices 0 to 99, one for each
    /// constant above except EOF.
    /// </summary>
    public static readonly string[] tokenNames = new string[]
    {
      "<invalid>",
      "<EOR>",
      "<DOWN>",
      "<UP>",
      "TOK_KW_NEW",
      "IDENTIFIER",
      "LPAREN",
      "RPAREN",
      "LBRACE",
      "RBRACE",
      "TOK_EQ",
      "TOK_COMMA",
      "TOK_KW_CREATE",
      "TOK_KW_AT",
      "TOK_KW_FACT",
      "TOK_KW_REMOVE",
      "TOK_KW_AS",
      "TOK_KW_WHERE",
      "TOK_KW_QUERY",
      "TOK_KW_BELIEF",
      "TOK_KW_JOIN",
      "TOK_KW_ON",
      "LBRACK",
      "RBRACK",
      "TOK_DOT",
      "TOK_KW_MATCH",
      "TOK_KW_WITH",
      "TOK_KW_ARROW",
      "TOK_BITWISE_OR",
      "TOK_MINUS",
      "TOK_PLUS",
      "TOK_OP_NOT",
      "TOK_BITWISE_NOT",
      "TOK_MUL",
      "TOK_DIV",
      "TOK_MOD",
      "TOK_GT_GT",
      "TOK_LT_LT",
      "TOK_GT",
      "TOK_LT",
      "TOK_EQ_EQ",
      "TOK_GT_EQ",
      "TOK_LT_EQ",
      "TOK_DIFF",
      "TOK_BITWISE_AND",
      "TOK_BITWISE_XOR",
      "TOK_OP_AND",
      "TOK_OP_OR",
      "TOK_PLUS_EQ",
      "TOK_MINUS_EQ",
      "TOK_MUL_EQ",
      "TOK_DIV_EQ",
      "TOK_MOD_EQ",
      "TOK_LT_LT_EQ",
      "TOK_GT_GT_EQ",
      "TOK_BITWISE_OR_EQ",
      "TOK_BITWISE_AND_EQ",
      "TOK_BITWISE_XOR_EQ",
      "TOK_SEMICOLON",
      "TOK_KW_IF",
      "TOK_KW_ELSE",
      "TOK_KW_CASE",
      "TOK_KW_DEFAULT",
      "TOK_COLON",
      "TOK_KW_SWITCH",
      "TOK_KW_WHILE",
      "TOK_KW_DO",
      "TOK_KW_FOR",
      "TOK_KW_FOREACH",
      "TOK_KW_IN",
      "TOK_KW_CONTINUE",
      "TOK_KW_BREAK",
      "TOK_KW_RETURN",
      "TOK_KW_PAR",
      "TOK_KW_OR",
      "TOK_KW_AND",
      "TOK_KW_STATIC",
      "TOK_KW_FUNCTION",
      "TOK_KW_CLASS",
      "TOK_KW_EXTENDS",
      "TOK_KW_AGENTCLASS",
      "TOK_KW_PLAN",
      "TOK_KW_PRECOND",
      "TOK_KW_MAINTAINS",
      "TOK_KW_INCLUDE",
      "TOK_KW_PUBLIC",
      "TOK_KW_PRIVATE",
      "TOK_KW_PROTECTED",
      "INT_LITERAL",
      "DOUBLE_LITERAL",
      "STRING_LITERAL",
      "CHAR_LITERAL",
      "LETTER",
      "DIGIT",
      "NZ_DIGIT",
      "EscapeSequence",
      "WS",
      "COMMENT",
      "LINE_COMMENT",
      "'?'"
    };
    /// <summary>
    /// The name of the file being parsed, set through StrInputFileName and put into every SrcPos
    /// the parser makes.
    /// </summary>
    private string m_strFileName;
    /// <summary>
    /// Each field name gives the element, then _in_, then the rule, then a number that keeps the
    /// name unique when the same element occurs more than once in one rule. For example,
    /// object_allocation has three IDENTIFIER sets, numbered 113, 182 and 206, one for each place
    /// it matches type 5.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_NEW_in_object_allocation94;
    /// <summary>
    /// The fields are static readonly, so the reference cannot be reassigned after type
    /// initialisation, and one set per field is shared by every parser instance. readonly does not
    /// freeze the bits inside a BitSet, so code that edits one of these sets changes it for every
    /// parser in the process.
    /// </summary>
    public static readonly BitSet FOLLOW_IDENTIFIER_in_object_allocation113;
    public static readonly BitSet FOLLOW_LPAREN_in_object_allocation115;
    /// <summary>
    /// expr_list and expression_list are separate rules with their own sets. object_allocation,
    /// agent_allocation, for_stmt and the three plan statements name expr_list, while only trailer
    /// names expression_list. A change to what may follow one list rule does not touch the other
    /// rule's sets.
    /// </summary>
    public static readonly BitSet FOLLOW_expr_list_in_object_allocation121;
    public static readonly BitSet FOLLOW_RPAREN_in_object_allocation123;
    /// <summary>
    /// Two groups of brace sets follow the parenthesised part of object_allocation. The sets
    /// numbered 133 to 144 name expr_list between LBRACE and RBRACE. The sets numbered 161 to 236
    /// name IDENTIFIER, TOK_EQ and expression, repeated after TOK_COMMA, before a closing RBRACE.
    /// </summary>
    public static readonly BitSet FOLLOW_LBRACE_in_object_allocation133;
    public static readonly BitSet FOLLOW_expr_list_in_object_allocation140;
    public static readonly BitSet FOLLOW_RBRACE_in_object_allocation144;
    public static readonly BitSet FOLLOW_LBRACE_in_object_allocation161;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_object_allocation182;
    public static readonly BitSet FOLLOW_TOK_EQ_in_object_allocation184;
    public static readonly BitSet FOLLOW_expression_in_object_allocation190;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_object_allocation202;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_object_allocation206;
    public static readonly BitSet FOLLOW_TOK_EQ_in_object_allocation208;
    public static readonly BitSet FOLLOW_expression_in_object_allocation214;
    public static readonly BitSet FOLLOW_RBRACE_in_object_allocation236;
    /// <summary>
    /// The agent_allocation sets run TOK_KW_CREATE, IDENTIFIER, LPAREN, expr_list, RPAREN, then
    /// TOK_KW_AT and expression. TOK_KW_AT = 13 also opens stop_eval_expr, so one token type serves
    /// both rules.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_CREATE_in_agent_allocation275;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_agent_allocation283;
    public static readonly BitSet FOLLOW_LPAREN_in_agent_allocation287;
    public static readonly BitSet FOLLOW_expr_list_in_agent_allocation296;
    public static readonly BitSet FOLLOW_RPAREN_in_agent_allocation300;
    public static readonly BitSet FOLLOW_TOK_KW_AT_in_agent_allocation305;
    public static readonly BitSet FOLLOW_expression_in_agent_allocation311;
    public static readonly BitSet FOLLOW_expression_in_expr_list354;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_expr_list361;
    public static readonly BitSet FOLLOW_expression_in_expr_list368;
    /// <summary>
    /// regex_expr_list names set elements at 432 and 479. A set element matches any one of several
    /// token types in a single step rather than one fixed type, and its follow set applies after
    /// whichever of those tokens matched. The rule also names TOK_MUL at 401 and expression at 426
    /// and 473.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_MUL_in_regex_expr_list401;
    public static readonly BitSet FOLLOW_expression_in_regex_expr_list426;
    public static readonly BitSet FOLLOW_set_in_regex_expr_list432;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_regex_expr_list460;
    public static readonly BitSet FOLLOW_expression_in_regex_expr_list473;
    public static readonly BitSet FOLLOW_set_in_regex_expr_list479;
    /// <summary>
    /// class_signature and belief_projection have the same layout in their sets: IDENTIFIER, then
    /// LBRACE, IDENTIFIER, further IDENTIFIERs after TOK_COMMA, and RBRACE. Both appear after
    /// TOK_KW_REMOVE and TOK_KW_QUERY, with class_signature first and belief_projection after
    /// TOK_KW_AS.
    /// </summary>
    public static readonly BitSet FOLLOW_IDENTIFIER_in_class_signature533;
    public static readonly BitSet FOLLOW_LBRACE_in_class_signature543;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_class_signature567;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_class_signature580;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_class_signature586;
    public static readonly BitSet FOLLOW_RBRACE_in_class_signature605;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_belief_projection633;
    public static readonly BitSet FOLLOW_LBRACE_in_belief_projection644;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_belief_projection662;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_belief_projection672;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_belief_projection678;
    public static readonly BitSet FOLLOW_RBRACE_in_belief_projection692;
    /// <summary>
    /// belief_add_expr has just two positions, TOK_KW_FACT = 14 and then expression, so everything
    /// after the keyword is whatever the expression sets accept.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_FACT_in_belief_add_expr714;
    public static readonly BitSet FOLLOW_expression_in_belief_add_expr720;
    /// <summary>
    /// belief_remove_expr (744 to 791) and belief_query_expr (826 to 873) have matching sets that
    /// differ only in the leading keyword, TOK_KW_REMOVE or TOK_KW_QUERY. The synpred fields
    /// further down repeat their TOK_KW_AS, belief_projection, TOK_KW_WHERE and expression tails,
    /// so these groups change together.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_REMOVE_in_belief_remove_expr744;
    public static readonly BitSet FOLLOW_class_signature_in_belief_remove_expr753;
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_belief_remove_expr762;
    public static readonly BitSet FOLLOW_belief_projection_in_belief_remove_expr774;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_belief_remove_expr784;
    public static readonly BitSet FOLLOW_expression_in_belief_remove_expr791;
    public static readonly BitSet FOLLOW_TOK_KW_QUERY_in_belief_query_expr826;
    public static readonly BitSet FOLLOW_class_signature_in_belief_query_expr835;
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_belief_query_expr844;
    public static readonly BitSet FOLLOW_belief_projection_in_belief_query_expr856;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_belief_query_expr866;
    public static readonly BitSet FOLLOW_expression_in_belief_query_expr873;
    /// <summary>
    /// belief_expr starts with TOK_KW_BELIEF and names belief_query_expr, belief_remove_expr and
    /// belief_add_expr. It also names itself at 997, after TOK_KW_JOIN and before TOK_KW_ON,
    /// expression, TOK_KW_AS, belief_projection, TOK_KW_WHERE and expression. During recovery
    /// inside that nested belief_expr, the sets still held for the outer call also take part.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_BELIEF_in_belief_expr915;
    public static readonly BitSet FOLLOW_belief_query_expr_in_belief_expr928;
    public static readonly BitSet FOLLOW_belief_remove_expr_in_belief_expr943;
    public static readonly BitSet FOLLOW_belief_add_expr_in_belief_expr958;
    public static readonly BitSet FOLLOW_TOK_KW_JOIN_in_belief_expr989;
    public static readonly BitSet FOLLOW_belief_expr_in_belief_expr997;
    public static readonly BitSet FOLLOW_TOK_KW_ON_in_belief_expr1001;
    public static readonly BitSet FOLLOW_expression_in_belief_expr1010;
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_belief_expr1016;
    public static readonly BitSet FOLLOW_belief_projection_in_belief_expr1026;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_belief_expr1035;
    public static readonly BitSet FOLLOW_expression_in_belief_expr1041;
    /// <summary>
    /// The atom sets cover a literal, an IDENTIFIER, or an expression between LPAREN and RPAREN.
    /// The last form reaches expression again from deep inside the operator chain, so each level of
    /// parentheses holds the set for position 1108 once more while it is being parsed.
    /// </summary>
    public static readonly BitSet FOLLOW_literal_in_atom1078;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_atom1090;
    public static readonly BitSet FOLLOW_LPAREN_in_atom1102;
    public static readonly BitSet FOLLOW_expression_in_atom1108;
    public static readonly BitSet FOLLOW_RPAREN_in_atom1112;
    /// <summary>
    /// primary names atom and then trailer. trailer has three layouts in its sets: LPAREN,
    /// expression_list and RPAREN; LBRACK, expression and RBRACK; and TOK_DOT followed by
    /// IDENTIFIER.
    /// </summary>
    public static readonly BitSet FOLLOW_atom_in_primary1134;
    public static readonly BitSet FOLLOW_trailer_in_primary1151;
    public static readonly BitSet FOLLOW_LPAREN_in_trailer1179;
    public static readonly BitSet FOLLOW_expression_list_in_trailer1188;
    public static readonly BitSet FOLLOW_RPAREN_in_trailer1193;
    public static readonly BitSet FOLLOW_LBRACK_in_trailer1199;
    public static readonly BitSet FOLLOW_expression_in_trailer1205;
    public static readonly BitSet FOLLOW_RBRACK_in_trailer1208;
    public static readonly BitSet FOLLOW_TOK_DOT_in_trailer1214;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_trailer1216;
    public static readonly BitSet FOLLOW_expression_in_expression_list1236;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_expression_list1245;
    public static readonly BitSet FOLLOW_expression_in_expression_list1249;
    /// <summary>
    /// The match_stmt sets name TOK_KW_MATCH, expression, TOK_KW_WITH and LBRACE, then
    /// regex_expr_list, TOK_KW_ARROW and statement. The same three repeat after TOK_BITWISE_OR, and
    /// the rule ends in RBRACE. TOK_BITWISE_OR = 28 is also named in bo_expr, so one token type
    /// serves two rules.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_MATCH_in_match_stmt1278;
    public static readonly BitSet FOLLOW_expression_in_match_stmt1287;
    public static readonly BitSet FOLLOW_TOK_KW_WITH_in_match_stmt1291;
    public static readonly BitSet FOLLOW_LBRACE_in_match_stmt1296;
    public static readonly BitSet FOLLOW_regex_expr_list_in_match_stmt1305;
    public static readonly BitSet FOLLOW_TOK_KW_ARROW_in_match_stmt1307;
    public static readonly BitSet FOLLOW_statement_in_match_stmt1313;
    public static readonly BitSet FOLLOW_TOK_BITWISE_OR_in_match_stmt1329;
    public static readonly BitSet FOLLOW_regex_expr_list_in_match_stmt1335;
    public static readonly BitSet FOLLOW_TOK_KW_ARROW_in_match_stmt1337;
    public static readonly BitSet FOLLOW_statement_in_match_stmt1343;
    public static readonly BitSet FOLLOW_RBRACE_in_match_stmt1358;
    /// <summary>
    /// stop_eval_expr is TOK_KW_AT, LBRACE, expression and RBRACE. u_expr names it at 1539 as one
    /// of its forms.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_AT_in_stop_eval_expr1390;
    public static readonly BitSet FOLLOW_LBRACE_in_stop_eval_expr1397;
    public static readonly BitSet FOLLOW_expression_in_stop_eval_expr1405;
    public static readonly BitSet FOLLOW_RBRACE_in_stop_eval_expr1410;
    /// <summary>
    /// u_expr names itself after each of TOK_MINUS, TOK_PLUS, TOK_OP_NOT and TOK_BITWISE_NOT, so
    /// each prefix token is followed by another u_expr; an input such as - - x goes two levels
    /// deep. Its other sets name primary, object_allocation, belief_expr, agent_allocation and
    /// stop_eval_expr.
    /// </summary>
    public static readonly BitSet FOLLOW_primary_in_u_expr1437;
    public static readonly BitSet FOLLOW_TOK_MINUS_in_u_expr1446;
    public static readonly BitSet FOLLOW_u_expr_in_u_expr1452;
    public static readonly BitSet FOLLOW_TOK_PLUS_in_u_expr1463;
    public static readonly BitSet FOLLOW_u_expr_in_u_expr1469;
    public static readonly BitSet FOLLOW_TOK_OP_NOT_in_u_expr1476;
    public static readonly BitSet FOLLOW_u_expr_in_u_expr1483;
    public static readonly BitSet FOLLOW_TOK_BITWISE_NOT_in_u_expr1490;
    public static readonly BitSet FOLLOW_u_expr_in_u_expr1496;
    public static readonly BitSet FOLLOW_object_allocation_in_u_expr1507;
    public static readonly BitSet FOLLOW_belief_expr_in_u_expr1518;
    public static readonly BitSet FOLLOW_agent_allocation_in_u_expr1529;
    public static readonly BitSet FOLLOW_stop_eval_expr_in_u_expr1539;
    /// <summary>
    /// From or_test down to u_expr, each level's sets name the level below it, once before its
    /// operator tokens and once after them. m_expr names u_expr with TOK_MUL, TOK_DIV and TOK_MOD;
    /// a_expr names m_expr with TOK_PLUS and TOK_MINUS; s_expr names a_expr with TOK_GT_GT and
    /// TOK_LT_LT. A level inserted into this chain needs its own group of sets and changes the
    /// followers of the levels on either side.
    /// </summary>
    public static readonly BitSet FOLLOW_u_expr_in_m_expr1564;
    public static readonly BitSet FOLLOW_TOK_MUL_in_m_expr1575;
    public static readonly BitSet FOLLOW_TOK_DIV_in_m_expr1581;
    public static readonly BitSet FOLLOW_TOK_MOD_in_m_expr1586;
    public static readonly BitSet FOLLOW_u_expr_in_m_expr1601;
    public static readonly BitSet FOLLOW_m_expr_in_a_expr1627;
    public static readonly BitSet FOLLOW_TOK_PLUS_in_a_expr1637;
    public static readonly BitSet FOLLOW_TOK_MINUS_in_a_expr1642;
    public static readonly BitSet FOLLOW_m_expr_in_a_expr1656;
    public static readonly BitSet FOLLOW_a_expr_in_s_expr1682;
    public static readonly BitSet FOLLOW_TOK_GT_GT_in_s_expr1697;
    public static readonly BitSet FOLLOW_TOK_LT_LT_in_s_expr1702;
    public static readonly BitSet FOLLOW_a_expr_in_s_expr1717;
    /// <summary>
    /// comparison names s_expr before and after comp_operator. comp_operator has one set for each
    /// of TOK_GT, TOK_LT, TOK_EQ_EQ, TOK_GT_EQ, TOK_LT_EQ and TOK_DIFF, six in all.
    /// </summary>
    public static readonly BitSet FOLLOW_s_expr_in_comparison1749;
    public static readonly BitSet FOLLOW_comp_operator_in_comparison1762;
    public static readonly BitSet FOLLOW_s_expr_in_comparison1774;
    public static readonly BitSet FOLLOW_TOK_GT_in_comp_operator1795;
    public static readonly BitSet FOLLOW_TOK_LT_in_comp_operator1803;
    public static readonly BitSet FOLLOW_TOK_EQ_EQ_in_comp_operator1811;
    public static readonly BitSet FOLLOW_TOK_GT_EQ_in_comp_operator1818;
    public static readonly BitSet FOLLOW_TOK_LT_EQ_in_comp_operator1825;
    public static readonly BitSet FOLLOW_TOK_DIFF_in_comp_operator1833;
    /// <summary>
    /// ba_expr, bx_expr and bo_expr pair TOK_BITWISE_AND, TOK_BITWISE_XOR and TOK_BITWISE_OR with
    /// the level below. Each of these operators also has a synpred pair further down with the same
    /// trailing numbers, 1874 and 1884, 1932 and 1942, and 1989 and 1999.
    /// </summary>
    public static readonly BitSet FOLLOW_comparison_in_ba_expr1860;
    public static readonly BitSet FOLLOW_TOK_BITWISE_AND_in_ba_expr1874;
    public static readonly BitSet FOLLOW_comparison_in_ba_expr1884;
    public static readonly BitSet FOLLOW_ba_expr_in_bx_expr1918;
    public static readonly BitSet FOLLOW_TOK_BITWISE_XOR_in_bx_expr1932;
    public static readonly BitSet FOLLOW_ba_expr_in_bx_expr1942;
    public static readonly BitSet FOLLOW_bx_expr_in_bo_expr1975;
    public static readonly BitSet FOLLOW_TOK_BITWISE_OR_in_bo_expr1989;
    public static readonly BitSet FOLLOW_bx_expr_in_bo_expr1999;
    /// <summary>
    /// and_test names bo_expr around TOK_OP_AND, and or_test names and_test around TOK_OP_OR.
    /// or_test is the top of the operator chain and is the level assignment_expression names at
    /// 2281 and 2296.
    /// </summary>
    public static readonly BitSet FOLLOW_bo_expr_in_and_test2031;
    public static readonly BitSet FOLLOW_TOK_OP_AND_in_and_test2039;
    public static readonly BitSet FOLLOW_bo_expr_in_and_test2051;
    public static readonly BitSet FOLLOW_and_test_in_or_test2077;
    public static readonly BitSet FOLLOW_TOK_OP_OR_in_or_test2085;
    public static readonly BitSet FOLLOW_and_test_in_or_test2097;
    /// <summary>
    /// assignment_expression names primary, then one set per assignment token: TOK_EQ plus ten
    /// compound forms from TOK_PLUS_EQ to TOK_BITWISE_XOR_EQ, eleven in all. After those come
    /// or_test sets at two positions, 2281 and 2296. Adding another compound operator means a new
    /// token type, a new tokenNames entry and a new set in this run.
    /// </summary>
    public static readonly BitSet FOLLOW_primary_in_assignment_expression2136;
    public static readonly BitSet FOLLOW_TOK_EQ_in_assignment_expression2151;
    public static readonly BitSet FOLLOW_TOK_PLUS_EQ_in_assignment_expression2161;
    public static readonly BitSet FOLLOW_TOK_MINUS_EQ_in_assignment_expression2171;
    public static readonly BitSet FOLLOW_TOK_MUL_EQ_in_assignment_expression2181;
    public static readonly BitSet FOLLOW_TOK_DIV_EQ_in_assignment_expression2191;
    public static readonly BitSet FOLLOW_TOK_MOD_EQ_in_assignment_expression2201;
    public static readonly BitSet FOLLOW_TOK_LT_LT_EQ_in_assignment_expression2211;
    public static readonly BitSet FOLLOW_TOK_GT_GT_EQ_in_assignment_expression2221;
    public static readonly BitSet FOLLOW_TOK_BITWISE_OR_EQ_in_assignment_expression2231;
    public static readonly BitSet FOLLOW_TOK_BITWISE_AND_EQ_in_assignment_expression2241;
    public static readonly BitSet FOLLOW_TOK_BITWISE_XOR_EQ_in_assignment_expression2251;
    public static readonly BitSet FOLLOW_or_test_in_assignment_expression2281;
    public static readonly BitSet FOLLOW_or_test_in_assignment_expression2296;
    /// <summary>
    /// expression has a single set, naming assignment_expression at 2327. Every expression set
    /// elsewhere in the class therefore leads into the operator chain through this one position.
    /// </summary>
    public static readonly BitSet FOLLOW_assignment_expression_in_expression2327;
    /// <summary>
    /// statement has one set for each of sixteen forms, from expression_stmt to match_stmt,
    /// including the three plan statements and label_decl_stmt. Each set holds what may follow that
    /// form when it ends a statement.
    /// </summary>
    public static readonly BitSet FOLLOW_expression_stmt_in_statement2360;
    public static readonly BitSet FOLLOW_if_stmt_in_statement2370;
    public static readonly BitSet FOLLOW_while_stmt_in_statement2380;
    public static readonly BitSet FOLLOW_for_stmt_in_statement2389;
    public static readonly BitSet FOLLOW_do_while_stmt_in_statement2398;
    public static readonly BitSet FOLLOW_foreach_stmt_in_statement2407;
    public static readonly BitSet FOLLOW_continue_stmt_in_statement2416;
    public static readonly BitSet FOLLOW_return_stmt_in_statement2425;
    public static readonly BitSet FOLLOW_break_stmt_in_statement2434;
    public static readonly BitSet FOLLOW_label_decl_stmt_in_statement2443;
    public static readonly BitSet FOLLOW_switch_stmt_in_statement2452;
    public static readonly BitSet FOLLOW_stmt_block_in_statement2461;
    public static readonly BitSet FOLLOW_plan_par_stmt_in_statement2470;
    public static readonly BitSet FOLLOW_plan_and_stmt_in_statement2479;
    public static readonly BitSet FOLLOW_plan_or_stmt_in_statement2488;
    public static readonly BitSet FOLLOW_match_stmt_in_statement2497;
    /// <summary>
    /// expression_stmt has a TOK_SEMICOLON set before its expression set, at 2520, as well as one
    /// after it, at 2537. A semicolon standing alone and one closing an expression are separate
    /// positions.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_expression_stmt2520;
    public static readonly BitSet FOLLOW_expression_in_expression_stmt2531;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_expression_stmt2537;
    /// <summary>
    /// if_stmt names statement twice, before and after TOK_KW_ELSE. A synpred pair further down
    /// repeats the 2586 and 2592 sets, so the parser can look ahead to see whether TOK_KW_ELSE and
    /// a statement come next.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_IF_in_if_stmt2560;
    public static readonly BitSet FOLLOW_LPAREN_in_if_stmt2563;
    public static readonly BitSet FOLLOW_expression_in_if_stmt2569;
    public static readonly BitSet FOLLOW_RPAREN_in_if_stmt2572;
    public static readonly BitSet FOLLOW_statement_in_if_stmt2580;
    public static readonly BitSet FOLLOW_TOK_KW_ELSE_in_if_stmt2586;
    public static readonly BitSet FOLLOW_statement_in_if_stmt2592;
    /// <summary>
    /// label_decl_stmt is TOK_KW_CASE with an expression, or TOK_KW_DEFAULT, and in both cases it
    /// ends with TOK_COLON = 63.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_CASE_in_label_decl_stmt2627;
    public static readonly BitSet FOLLOW_expression_in_label_decl_stmt2634;
    public static readonly BitSet FOLLOW_TOK_KW_DEFAULT_in_label_decl_stmt2643;
    public static readonly BitSet FOLLOW_TOK_COLON_in_label_decl_stmt2654;
    /// <summary>
    /// label_decl_stmt is also one of the statement forms (2443), so inside a switch body the same
    /// tokens could start either the label path at 2706 or the statement path at 2719. The last two
    /// synpred groups repeat these two sets for the look-ahead that tells them apart.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_SWITCH_in_switch_stmt2677;
    public static readonly BitSet FOLLOW_LPAREN_in_switch_stmt2680;
    public static readonly BitSet FOLLOW_expression_in_switch_stmt2684;
    public static readonly BitSet FOLLOW_RPAREN_in_switch_stmt2687;
    public static readonly BitSet FOLLOW_LBRACE_in_switch_stmt2691;
    public static readonly BitSet FOLLOW_label_decl_stmt_in_switch_stmt2706;
    public static readonly BitSet FOLLOW_statement_in_switch_stmt2719;
    public static readonly BitSet FOLLOW_RBRACE_in_switch_stmt2731;
    /// <summary>
    /// while_stmt ends with its statement, while do_while_stmt places TOK_KW_WHILE, LPAREN,
    /// expression and RPAREN after its statement and closes with TOK_SEMICOLON at 2848. Both rules
    /// use the same TOK_KW_WHILE = 65.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_WHILE_in_while_stmt2760;
    public static readonly BitSet FOLLOW_LPAREN_in_while_stmt2766;
    public static readonly BitSet FOLLOW_expression_in_while_stmt2774;
    public static readonly BitSet FOLLOW_RPAREN_in_while_stmt2779;
    public static readonly BitSet FOLLOW_statement_in_while_stmt2787;
    public static readonly BitSet FOLLOW_TOK_KW_DO_in_do_while_stmt2818;
    public static readonly BitSet FOLLOW_statement_in_do_while_stmt2826;
    public static readonly BitSet FOLLOW_TOK_KW_WHILE_in_do_while_stmt2832;
    public static readonly BitSet FOLLOW_LPAREN_in_do_while_stmt2834;
    public static readonly BitSet FOLLOW_expression_in_do_while_stmt2840;
    public static readonly BitSet FOLLOW_RPAREN_in_do_while_stmt2844;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_do_while_stmt2848;
    /// <summary>
    /// for_stmt names expr_list three times, at 2891, 2903 and 2915, separated by two TOK_SEMICOLON
    /// sets and closed by RPAREN before the statement. Each list has its own set because what may
    /// follow differs: TOK_SEMICOLON after the first two and RPAREN after the third.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_FOR_in_for_stmt2880;
    public static readonly BitSet FOLLOW_LPAREN_in_for_stmt2883;
    public static readonly BitSet FOLLOW_expr_list_in_for_stmt2891;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_for_stmt2895;
    public static readonly BitSet FOLLOW_expr_list_in_for_stmt2903;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_for_stmt2907;
    public static readonly BitSet FOLLOW_expr_list_in_for_stmt2915;
    public static readonly BitSet FOLLOW_RPAREN_in_for_stmt2919;
    public static readonly BitSet FOLLOW_statement_in_for_stmt2925;
    /// <summary>
    /// foreach_stmt sets run TOK_KW_FOREACH, LPAREN, IDENTIFIER, TOK_KW_IN = 69, expression, RPAREN
    /// and statement.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_FOREACH_in_foreach_stmt2957;
    public static readonly BitSet FOLLOW_LPAREN_in_foreach_stmt2963;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_foreach_stmt2971;
    public static readonly BitSet FOLLOW_TOK_KW_IN_in_foreach_stmt2975;
    public static readonly BitSet FOLLOW_expression_in_foreach_stmt2983;
    public static readonly BitSet FOLLOW_RPAREN_in_foreach_stmt2987;
    public static readonly BitSet FOLLOW_statement_in_foreach_stmt2995;
    /// <summary>
    /// continue_stmt and break_stmt are a keyword followed by TOK_SEMICOLON. return_stmt has an
    /// expression set at 3077 between TOK_KW_RETURN and TOK_SEMICOLON.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_CONTINUE_in_continue_stmt3017;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_continue_stmt3025;
    public static readonly BitSet FOLLOW_TOK_KW_BREAK_in_break_stmt3041;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_break_stmt3049;
    public static readonly BitSet FOLLOW_TOK_KW_RETURN_in_return_stmt3068;
    public static readonly BitSet FOLLOW_expression_in_return_stmt3077;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_return_stmt3090;
    /// <summary>
    /// The stmt_block sets name LBRACE, statement and RBRACE. method_decl_stmt and plan_decl_stmt
    /// keep their own LBRACE, statement and RBRACE sets rather than naming stmt_block, so a change
    /// to block followers applies to each of them separately.
    /// </summary>
    public static readonly BitSet FOLLOW_LBRACE_in_stmt_block3114;
    public static readonly BitSet FOLLOW_statement_in_stmt_block3124;
    public static readonly BitSet FOLLOW_RBRACE_in_stmt_block3132;
    /// <summary>
    /// plan_par_stmt, plan_or_stmt and plan_and_stmt share one layout: keyword, LPAREN, expr_list,
    /// RPAREN and TOK_SEMICOLON. Only the keyword differs, TOK_KW_PAR = 73, TOK_KW_OR = 74 or
    /// TOK_KW_AND = 75.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_PAR_in_plan_par_stmt3162;
    public static readonly BitSet FOLLOW_LPAREN_in_plan_par_stmt3164;
    public static readonly BitSet FOLLOW_expr_list_in_plan_par_stmt3173;
    public static readonly BitSet FOLLOW_RPAREN_in_plan_par_stmt3178;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_plan_par_stmt3180;
    public static readonly BitSet FOLLOW_TOK_KW_OR_in_plan_or_stmt3207;
    public static readonly BitSet FOLLOW_LPAREN_in_plan_or_stmt3209;
    public static readonly BitSet FOLLOW_expr_list_in_plan_or_stmt3218;
    public static readonly BitSet FOLLOW_RPAREN_in_plan_or_stmt3223;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_plan_or_stmt3225;
    public static readonly BitSet FOLLOW_TOK_KW_AND_in_plan_and_stmt3252;
    public static readonly BitSet FOLLOW_LPAREN_in_plan_and_stmt3254;
    public static readonly BitSet FOLLOW_expr_list_in_plan_and_stmt3263;
    public static readonly BitSet FOLLOW_RPAREN_in_plan_and_stmt3268;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_plan_and_stmt3270;
    /// <summary>
    /// parameter_list is IDENTIFIERs separated by TOK_COMMA. method_decl_stmt and plan_decl_stmt
    /// name it inside parentheses, while class_decl_stmt and agent_class_decl_stmt name it between
    /// LBRACE and RBRACE after TOK_KW_EXTENDS. As a result, what may follow it includes both RPAREN
    /// and RBRACE.
    /// </summary>
    public static readonly BitSet FOLLOW_IDENTIFIER_in_parameter_list3308;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_parameter_list3315;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_parameter_list3321;
    /// <summary>
    /// method_decl_stmt sets run access_type, TOK_KW_STATIC, TOK_KW_FUNCTION, IDENTIFIER, a
    /// parenthesised parameter_list, and then statement inside LBRACE and RBRACE.
    /// </summary>
    public static readonly BitSet FOLLOW_access_type_in_method_decl_stmt3359;
    public static readonly BitSet FOLLOW_TOK_KW_STATIC_in_method_decl_stmt3367;
    public static readonly BitSet FOLLOW_TOK_KW_FUNCTION_in_method_decl_stmt3379;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_method_decl_stmt3387;
    public static readonly BitSet FOLLOW_LPAREN_in_method_decl_stmt3391;
    public static readonly BitSet FOLLOW_parameter_list_in_method_decl_stmt3399;
    public static readonly BitSet FOLLOW_RPAREN_in_method_decl_stmt3403;
    public static readonly BitSet FOLLOW_LBRACE_in_method_decl_stmt3407;
    public static readonly BitSet FOLLOW_statement_in_method_decl_stmt3417;
    public static readonly BitSet FOLLOW_RBRACE_in_method_decl_stmt3424;
    /// <summary>
    /// class_decl_stmt and agent_class_decl_stmt differ in their keyword, TOK_KW_CLASS or
    /// TOK_KW_AGENTCLASS, and in the order of their body sets. class_decl_stmt names
    /// method_decl_stmt, member_var_decl_stmt and plan_decl_stmt at 3510, 3523 and 3540.
    /// agent_class_decl_stmt names plan_decl_stmt first, at 3637, then method_decl_stmt and
    /// member_var_decl_stmt.
    /// </summary>
    public static readonly BitSet FOLLOW_access_type_in_class_decl_stmt3458;
    public static readonly BitSet FOLLOW_TOK_KW_CLASS_in_class_decl_stmt3469;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_class_decl_stmt3477;
    public static readonly BitSet FOLLOW_TOK_KW_EXTENDS_in_class_decl_stmt3482;
    public static readonly BitSet FOLLOW_LBRACE_in_class_decl_stmt3484;
    public static readonly BitSet FOLLOW_parameter_list_in_class_decl_stmt3490;
    public static readonly BitSet FOLLOW_RBRACE_in_class_decl_stmt3493;
    public static readonly BitSet FOLLOW_LBRACE_in_class_decl_stmt3499;
    public static readonly BitSet FOLLOW_method_decl_stmt_in_class_decl_stmt3510;
    public static readonly BitSet FOLLOW_member_var_decl_stmt_in_class_decl_stmt3523;
    public static readonly BitSet FOLLOW_plan_decl_stmt_in_class_decl_stmt3540;
    public static readonly BitSet FOLLOW_RBRACE_in_class_decl_stmt3552;
    public static readonly BitSet FOLLOW_access_type_in_agent_class_decl_stmt3586;
    public static readonly BitSet FOLLOW_TOK_KW_AGENTCLASS_in_agent_class_decl_stmt3597;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_agent_class_decl_stmt3605;
    public static readonly BitSet FOLLOW_TOK_KW_EXTENDS_in_agent_class_decl_stmt3610;
    public static readonly BitSet FOLLOW_LBRACE_in_agent_class_decl_stmt3612;
    public static readonly BitSet FOLLOW_parameter_list_in_agent_class_decl_stmt3618;
    public static readonly BitSet FOLLOW_RBRACE_in_agent_class_decl_stmt3621;
    public static readonly BitSet FOLLOW_LBRACE_in_agent_class_decl_stmt3627;
    public static readonly BitSet FOLLOW_plan_decl_stmt_in_agent_class_decl_stmt3637;
    public static readonly BitSet FOLLOW_method_decl_stmt_in_agent_class_decl_stmt3650;
    public static readonly BitSet FOLLOW_member_var_decl_stmt_in_agent_class_decl_stmt3663;
    public static readonly BitSet FOLLOW_RBRACE_in_agent_class_decl_stmt3671;
    /// <summary>
    /// plan_decl_stmt places TOK_KW_PRECOND and TOK_KW_MAINTAINS, each followed by LPAREN,
    /// expression and RPAREN, between its parameter list and its LBRACE body.
    /// </summary>
    public static readonly BitSet FOLLOW_access_type_in_plan_decl_stmt3707;
    public static readonly BitSet FOLLOW_TOK_KW_PLAN_in_plan_decl_stmt3719;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_plan_decl_stmt3727;
    public static readonly BitSet FOLLOW_LPAREN_in_plan_decl_stmt3731;
    public static readonly BitSet FOLLOW_parameter_list_in_plan_decl_stmt3740;
    public static readonly BitSet FOLLOW_RPAREN_in_plan_decl_stmt3745;
    public static readonly BitSet FOLLOW_TOK_KW_PRECOND_in_plan_decl_stmt3750;
    public static readonly BitSet FOLLOW_LPAREN_in_plan_decl_stmt3752;
    public static readonly BitSet FOLLOW_expression_in_plan_decl_stmt3758;
    public static readonly BitSet FOLLOW_RPAREN_in_plan_decl_stmt3761;
    public static readonly BitSet FOLLOW_TOK_KW_MAINTAINS_in_plan_decl_stmt3768;
    public static readonly BitSet FOLLOW_LPAREN_in_plan_decl_stmt3770;
    public static readonly BitSet FOLLOW_expression_in_plan_decl_stmt3776;
    public static readonly BitSet FOLLOW_RPAREN_in_plan_decl_stmt3780;
    public static readonly BitSet FOLLOW_LBRACE_in_plan_decl_stmt3786;
    public static readonly BitSet FOLLOW_statement_in_plan_decl_stmt3796;
    public static readonly BitSet FOLLOW_RBRACE_in_plan_decl_stmt3804;
    /// <summary>
    /// member_var_decl_stmt sets run access_type, TOK_KW_STATIC, IDENTIFIER, then TOK_EQ and
    /// expression, repeated after TOK_COMMA, and end at TOK_SEMICOLON 3908.
    /// </summary>
    public static readonly BitSet FOLLOW_access_type_in_member_var_decl_stmt3838;
    public static readonly BitSet FOLLOW_TOK_KW_STATIC_in_member_var_decl_stmt3847;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_member_var_decl_stmt3858;
    public static readonly BitSet FOLLOW_TOK_EQ_in_member_var_decl_stmt3865;
    public static readonly BitSet FOLLOW_expression_in_member_var_decl_stmt3871;
    public static readonly BitSet FOLLOW_TOK_COMMA_in_member_var_decl_stmt3879;
    public static readonly BitSet FOLLOW_IDENTIFIER_in_member_var_decl_stmt3885;
    public static readonly BitSet FOLLOW_TOK_EQ_in_member_var_decl_stmt3893;
    public static readonly BitSet FOLLOW_expression_in_member_var_decl_stmt3899;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_member_var_decl_stmt3908;
    /// <summary>
    /// include_stmt names the string_literal rule rather than the STRING_LITERAL token. Its path to
    /// type 90 therefore passes through the string_literal set at 4154.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_INCLUDE_in_include_stmt3930;
    public static readonly BitSet FOLLOW_string_literal_in_include_stmt3938;
    public static readonly BitSet FOLLOW_TOK_SEMICOLON_in_include_stmt3940;
    /// <summary>
    /// translation_unit names include_stmt, class_decl_stmt and agent_class_decl_stmt, and ends
    /// with an EOF set at 4004. Matching EOF there requires the input to be used up, and EOF's
    /// value of -1 is the type that position accepts.
    /// </summary>
    public static readonly BitSet FOLLOW_include_stmt_in_translation_unit3971;
    public static readonly BitSet FOLLOW_class_decl_stmt_in_translation_unit3983;
    public static readonly BitSet FOLLOW_agent_class_decl_stmt_in_translation_unit3992;
    public static readonly BitSet FOLLOW_EOF_in_translation_unit4004;
    /// <summary>
    /// yaccai_expr is one expression followed by EOF, so tokens left over after the expression fail
    /// at the EOF match at 4038.
    /// </summary>
    public static readonly BitSet FOLLOW_expression_in_yaccai_expr4032;
    public static readonly BitSet FOLLOW_EOF_in_yaccai_expr4038;
    /// <summary>
    /// access_type is one of TOK_KW_PUBLIC, TOK_KW_PRIVATE or TOK_KW_PROTECTED, types 85 to 87.
    /// Method, class, agent class, plan and member variable declarations all name it first.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_PUBLIC_in_access_type4055;
    public static readonly BitSet FOLLOW_TOK_KW_PRIVATE_in_access_type4062;
    public static readonly BitSet FOLLOW_TOK_KW_PROTECTED_in_access_type4069;
    /// <summary>
    /// literal names four rules, int_literal, double_literal, string_literal and char_literal, and
    /// each of those names one token, from INT_LITERAL = 88 to CHAR_LITERAL = 91. string_literal is
    /// named by both literal and include_stmt, so its followers come from two places.
    /// </summary>
    public static readonly BitSet FOLLOW_int_literal_in_literal4088;
    public static readonly BitSet FOLLOW_double_literal_in_literal4094;
    public static readonly BitSet FOLLOW_string_literal_in_literal4100;
    public static readonly BitSet FOLLOW_char_literal_in_literal4106;
    public static readonly BitSet FOLLOW_INT_LITERAL_in_int_literal4122;
    public static readonly BitSet FOLLOW_DOUBLE_LITERAL_in_double_literal4138;
    public static readonly BitSet FOLLOW_STRING_LITERAL_in_string_literal4154;
    public static readonly BitSet FOLLOW_CHAR_LITERAL_in_char_literal4169;
    /// <summary>
    /// The synpred sets serve syntactic predicates, fragments the parser tries ahead of time to
    /// choose an alternative, with the input rewound after each try. The first twelve fields form
    /// three groups of four that repeat the TOK_KW_AS, belief_projection, TOK_KW_WHERE and
    /// expression sets of belief_remove_expr, belief_query_expr and belief_expr.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_synpred23762;
    public static readonly BitSet FOLLOW_belief_projection_in_synpred23774;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_synpred23784;
    public static readonly BitSet FOLLOW_expression_in_synpred23791;
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_synpred25844;
    public static readonly BitSet FOLLOW_belief_projection_in_synpred25856;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_synpred25866;
    public static readonly BitSet FOLLOW_expression_in_synpred25873;
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_synpred291016;
    public static readonly BitSet FOLLOW_belief_projection_in_synpred291026;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_synpred291035;
    public static readonly BitSet FOLLOW_expression_in_synpred291041;
    /// <summary>
    /// These eight fields repeat the TOK_KW_JOIN form of belief_expr, from the keyword through the
    /// final expression, so the whole form can be tried before the parser commits to it. Their
    /// trailing numbers, 989 to 1041, match the belief_expr fields.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_JOIN_in_synpred30989;
    public static readonly BitSet FOLLOW_belief_expr_in_synpred30997;
    public static readonly BitSet FOLLOW_TOK_KW_ON_in_synpred301001;
    public static readonly BitSet FOLLOW_expression_in_synpred301010;
    public static readonly BitSet FOLLOW_TOK_KW_AS_in_synpred301016;
    public static readonly BitSet FOLLOW_belief_projection_in_synpred301026;
    public static readonly BitSet FOLLOW_TOK_KW_WHERE_in_synpred301035;
    public static readonly BitSet FOLLOW_expression_in_synpred301041;
    /// <summary>
    /// From here the fields follow the operator chain. Each pairs an operator position, given as a
    /// set element or a token, with the operand rule after it, so a try checks whether one more
    /// operator and operand follow before parsing continues at that level.
    /// </summary>
    public static readonly BitSet FOLLOW_set_in_synpred491572;
    public static readonly BitSet FOLLOW_u_expr_in_synpred491601;
    public static readonly BitSet FOLLOW_set_in_synpred511634;
    public static readonly BitSet FOLLOW_m_expr_in_synpred511656;
    public static readonly BitSet FOLLOW_set_in_synpred531696;
    public static readonly BitSet FOLLOW_a_expr_in_synpred531717;
    public static readonly BitSet FOLLOW_comp_operator_in_synpred541762;
    public static readonly BitSet FOLLOW_s_expr_in_synpred541774;
    public static readonly BitSet FOLLOW_TOK_BITWISE_AND_in_synpred601874;
    public static readonly BitSet FOLLOW_comparison_in_synpred601884;
    public static readonly BitSet FOLLOW_TOK_BITWISE_XOR_in_synpred611932;
    public static readonly BitSet FOLLOW_ba_expr_in_synpred611942;
    public static readonly BitSet FOLLOW_TOK_BITWISE_OR_in_synpred621989;
    public static readonly BitSet FOLLOW_bx_expr_in_synpred621999;
    public static readonly BitSet FOLLOW_TOK_OP_AND_in_synpred632039;
    public static readonly BitSet FOLLOW_bo_expr_in_synpred632051;
    public static readonly BitSet FOLLOW_TOK_OP_OR_in_synpred642085;
    public static readonly BitSet FOLLOW_and_test_in_synpred642097;
    /// <summary>
    /// Two groups repeat the primary position of assignment_expression together with a set element
    /// at 2144, where the rule itself has one set per assignment token; the second group adds
    /// or_test at 2281.
    /// </summary>
    public static readonly BitSet FOLLOW_primary_in_synpred752136;
    public static readonly BitSet FOLLOW_set_in_synpred752144;
    public static readonly BitSet FOLLOW_primary_in_synpred762136;
    public static readonly BitSet FOLLOW_set_in_synpred762144;
    public static readonly BitSet FOLLOW_or_test_in_synpred762281;
    /// <summary>
    /// This pair repeats if_stmt's TOK_KW_ELSE and statement positions, 2586 and 2592, for the
    /// look-ahead that decides whether an else part follows.
    /// </summary>
    public static readonly BitSet FOLLOW_TOK_KW_ELSE_in_synpred932586;
    public static readonly BitSet FOLLOW_statement_in_synpred932592;
    /// <summary>
    /// The last two fields repeat switch_stmt's label_decl_stmt and statement body positions, 2706
    /// and 2719, for separate tries.
    /// </summary>
    public static readonly BitSet FOLLOW_label_decl_stmt_in_synpred952706;
    public static readonly BitSet FOLLOW_statement_in_synpred962719;
  }
}
