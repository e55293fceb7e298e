/*
 * Contract for looking up a named member within a given environment.
 */
using Antlr.Runtime;

namespace Yaccai
{
    interface IYMemberSet
    {
        YaccaiVal MemberLookup(string strName, YEnv env);
        object GetMemberEx(string strName, YEnv env);
    }
}
