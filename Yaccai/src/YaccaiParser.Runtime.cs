using System;
using System.Collections;
using System.Collections.Generic;
using Antlr.Runtime;

namespace Yaccai
{
    /// <summary>
    /// The generated rules were written against the ANTLR 3.0 runtime, which kept the recognizer's
    /// state in fields of its own; Antlr3.Runtime 3.5.1 keeps it in <c>state</c>. These members
    /// map the old names onto it.
    /// </summary>
    internal partial class YaccaiParser
    {
        private bool failed
        {
            get { return state.failed; }
            set { state.failed = value; }
        }

        private int backtracking
        {
            get { return state.backtracking; }
            set { state.backtracking = value; }
        }

        private int followingStackPointer_
        {
            get { return state._fsp; }
            set { state._fsp = value; }
        }

        private bool errorRecovery
        {
            get { return state.errorRecovery; }
            set { state.errorRecovery = value; }
        }

        private IDictionary[] ruleMemo
        {
            set { state.ruleMemo = new IDictionary<int, int>[value.Length]; }
        }

        /// <summary>Syntax errors go to standard error, as the 3.0 runtime wrote them.</summary>
        public override void EmitErrorMessage( string msg )
        {
            Console.Error.WriteLine( msg );
        }
    }
}
