/*
 * Parses the declaration layer of the language: whole translation units, include lines, classes,
 * agent classes, plans and member variables, plus a standalone expression entry point.
 * translation_unit reads leading include_stmt calls and then class_decl_stmt or
 * agent_class_decl_stmt calls. Each class rule loops over its body, picking method_decl_stmt,
 * member_var_decl_stmt or plan_decl_stmt from up to three tokens of lookahead, and plan_decl_stmt
 * in turn collects statement results. All rules share the parser's input stream, the follow-set
 * stack kept by PushFollow and followingStackPointer_, and the failed and backtracking fields, so
 * node-building actions run only when backtracking is zero and a failed nested call makes its
 * caller return at once. Each rule reports and recovers from its own recognition errors and then
 * returns whatever result it holds.
 */
namespace  Yaccai
{
using System.Collections;
using System.Collections.Generic;
// Included library for Antlr 3.0 
using Antlr.Runtime;
using IList 		= System.Collections.IList;
using ArrayList 	= System.Collections.ArrayList;

using IDictionary	= System.Collections.IDictionary;
using Hashtable 	= System.Collections.Hashtable;
    internal partial class YaccaiParser : Parser 
   {

    // $ANTLR start class_decl_stmt
    // YaccaiSpec.g:580:1: class_decl_stmt returns [Stmt stmt] : (d= access_type )? TOK_KW_CLASS id= IDENTIFIER ( TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE )? LBRACE ( ( method_decl_stmt )=>f= method_decl_stmt | ( member_var_decl_stmt )=>h= member_var_decl_stmt | k= plan_decl_stmt )* RBRACE ;
    public Stmt class_decl_stmt() // throws RecognitionException [2]
    {   
        // Parses an optionally access-qualified class: its name, an optional extends list in
        // braces, and a braced body of methods, member variables and plans kept in source order.
        // The result stays null until the closing brace has been matched with actions enabled, so
        // every early return and the error path hand back null.
        Stmt stmt = null;

        // The identifier and keyword tokens are captured with LT(1) just before their Match calls,
        // because Match consumes the token; they later supply the class name and the source
        // position.
        IToken id = null;
        IToken TOK_KW_CLASS1 = null;
        YaccaiAccessTypeWrapper d = null;

        ArrayList p = null;

        // f, h and k receive the method, member-variable and plan results respectively; all three
        // are appended to the same members list.
        Stmt f = null;

        Stmt h = null;

        Stmt k = null;



        // Members in the order they appear in the body; the built ClassDeclStmt receives this list
        // as it stands.
        LinkedList<Stmt> methods_and_members  = new LinkedList<Stmt>();
        // Stays an empty list when there is no extends clause, so the class node gets an empty
        // list for it rather than null.
        ArrayList parameters = new ArrayList();
        parameters.Clear();
        methods_and_members.Clear();
        // A class written without an access keyword defaults to Public; member variables use
        // Private as their default instead.
        YaccaiAccessTypeWrapper access_type_of_this_class = new YaccaiAccessTypeWrapper(YaccaiAccessType.Public);
        try 
    	{
            // YaccaiSpec.g:580:3: (d= access_type )? TOK_KW_CLASS id= IDENTIFIER ( TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE )? LBRACE ( ( method_decl_stmt )=>f= method_decl_stmt | ( member_var_decl_stmt )=>h= member_var_decl_stmt | k= plan_decl_stmt )* RBRACE
            {
            	// YaccaiSpec.g:580:3: (d= access_type )?
            	int alt30 = 2;
            	// Only one token of lookahead is needed here, because an access keyword can only
            	// begin the optional modifier.
            	int LA30_0 = input.LA(1);
            	
            	// The range test admits any token type numbered from TOK_KW_PUBLIC through
            	// TOK_KW_PROTECTED inclusive, so it depends on how those token constants are
            	// ordered.
            	if ( ((LA30_0 >= TOK_KW_PUBLIC && LA30_0 <= TOK_KW_PROTECTED)) )
            	{
            	    alt30 = 1;
            	}
            	switch (alt30) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:580:4: d= access_type
            	        	{
            	        		// The follow set pushed here is used by error recovery inside
            	        		// access_type. The decrement right after the call pops it, and the
            	        		// two must stay paired or later recoveries would consult the wrong
            	        		// set.
            	        		PushFollow(FOLLOW_access_type_in_class_decl_stmt3458);
            	        		d = access_type();
            	        		followingStackPointer_--;
            	        		// failed is raised by a nested rule or Match that did not succeed.
            	        		// The rule then gives up at once, returning stmt, which is still
            	        		// null at this point.
            	        		if (failed)
            	        			return stmt;
            	        		// Actions run only when backtracking is zero, that is, outside a
            	        		// syntactic-predicate trial, so a speculative parse builds nothing
            	        		// and leaves the default access type untouched.
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			access_type_of_this_class = d;
            	        		}
            	        	}
            	        }
            	        break;
            	
            	}


            	// Taken before matching the class keyword so the node's source position points at
            	// that keyword even when an access modifier precedes it.
            	TOK_KW_CLASS1 = input.LT(1);
            	Match(input,TOK_KW_CLASS,FOLLOW_TOK_KW_CLASS_in_class_decl_stmt3469); if (failed) return stmt;
            	id = input.LT(1);
            	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_class_decl_stmt3477); if (failed) return stmt;
            	// YaccaiSpec.g:581:3: ( TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE )?
            	int alt32 = 2;
            	int LA32_0 = input.LA(1);
            	
            	// The extends clause is taken only when the next token is TOK_KW_EXTENDS; its
            	// parameter list is wrapped in LBRACE and RBRACE, not in parentheses.
            	if ( (LA32_0 == TOK_KW_EXTENDS) )
            	{
            	    alt32 = 1;
            	}
            	switch (alt32) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:581:4: TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE
            	        	{
            	        		// Once extends is seen, the opening brace, a parameter list and
            	        		// the closing brace are all required; a missing one fails here
            	        		// rather than ending the clause.
            	        		Match(input,TOK_KW_EXTENDS,FOLLOW_TOK_KW_EXTENDS_in_class_decl_stmt3482); if (failed) return stmt;
            	        		Match(input,LBRACE,FOLLOW_LBRACE_in_class_decl_stmt3484); if (failed) return stmt;
            	        		PushFollow(FOLLOW_parameter_list_in_class_decl_stmt3490);
            	        		p = parameter_list();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			// Replaces the default empty list; the clause can appear at
            	        			// most once, so this is the only possible assignment.
            	        			parameters = p;
            	        		}
            	        		// Closes the extends list; the class body's own LBRACE must follow
            	        		// immediately after this.
            	        		Match(input,RBRACE,FOLLOW_RBRACE_in_class_decl_stmt3493); if (failed) return stmt;
            	        	}
            	        }
            	        break;
            	
            	}

            	// Opens the body; the loop below runs until the next token can no longer start a
            	// member.
            	Match(input,LBRACE,FOLLOW_LBRACE_in_class_decl_stmt3499); if (failed) return stmt;
            	// YaccaiSpec.g:582:3: ( ( method_decl_stmt )=>f= method_decl_stmt | ( member_var_decl_stmt )=>h= member_var_decl_stmt | k= plan_decl_stmt )*
            	bool loop33 = true;
            	do 
            	{
            	    // 4 means no member alternative applies and ends the loop; 1 is a method, 2 a
            	    // member variable and 3 a plan.
            	    int alt33 = 4;
            	    // Chooses by up to three tokens of lookahead. Example: public static x gives
            	    // LA(3) IDENTIFIER, so alternative 2; public static function gives 1; public
            	    // plan gives 3; a bare RBRACE leaves 4 and ends the body.
            	    switch ( input.LA(1) ) 
            	    {
            	    case TOK_KW_PUBLIC:
            	    	{
            	        // After public, the second token separates the three member kinds except
            	        // for static, which needs a third token.
            	        int LA33_21 = input.LA(2);
            	        
            	        // After an access keyword, static alone cannot tell a method from a field,
            	        // so the third token decides; a plan is never chosen after static.
            	        if ( (LA33_21 == TOK_KW_STATIC) )
            	        {
            	            int LA33_64 = input.LA(3);
            	            
            	            if ( (LA33_64 == IDENTIFIER) )
            	            {
            	                alt33 = 2;
            	            }
            	            else if ( (LA33_64 == TOK_KW_FUNCTION) )
            	            {
            	                alt33 = 1;
            	            }
            	            
            	            
            	        }
            	        else if ( (LA33_21 == TOK_KW_FUNCTION) )
            	        {
            	            alt33 = 1;
            	        }
            	        else if ( (LA33_21 == IDENTIFIER) )
            	        {
            	            alt33 = 2;
            	        }
            	        else if ( (LA33_21 == TOK_KW_PLAN) )
            	        {
            	            alt33 = 3;
            	        }
            	        
            	        
            	        }
            	        break;
            	    // Same test as for public: static defers to the third token, function means a
            	    // method, an identifier a field, plan a plan.
            	    case TOK_KW_PRIVATE:
            	    	{
            	        int LA33_22 = input.LA(2);
            	        
            	        if ( (LA33_22 == TOK_KW_STATIC) )
            	        {
            	            int LA33_65 = input.LA(3);
            	            
            	            if ( (LA33_65 == IDENTIFIER) )
            	            {
            	                alt33 = 2;
            	            }
            	            else if ( (LA33_65 == TOK_KW_FUNCTION) )
            	            {
            	                alt33 = 1;
            	            }
            	            
            	            
            	        }
            	        else if ( (LA33_22 == TOK_KW_FUNCTION) )
            	        {
            	            alt33 = 1;
            	        }
            	        else if ( (LA33_22 == IDENTIFIER) )
            	        {
            	            alt33 = 2;
            	        }
            	        else if ( (LA33_22 == TOK_KW_PLAN) )
            	        {
            	            alt33 = 3;
            	        }
            	        
            	        
            	        }
            	        break;
            	    // Same test again for protected; any other second token leaves alt33 at 4 and
            	    // ends the loop.
            	    case TOK_KW_PROTECTED:
            	    	{
            	        int LA33_23 = input.LA(2);
            	        
            	        if ( (LA33_23 == TOK_KW_STATIC) )
            	        {
            	            int LA33_66 = input.LA(3);
            	            
            	            if ( (LA33_66 == IDENTIFIER) )
            	            {
            	                alt33 = 2;
            	            }
            	            else if ( (LA33_66 == TOK_KW_FUNCTION) )
            	            {
            	                alt33 = 1;
            	            }
            	            
            	            
            	        }
            	        else if ( (LA33_23 == TOK_KW_FUNCTION) )
            	        {
            	            alt33 = 1;
            	        }
            	        else if ( (LA33_23 == IDENTIFIER) )
            	        {
            	            alt33 = 2;
            	        }
            	        else if ( (LA33_23 == TOK_KW_PLAN) )
            	        {
            	            alt33 = 3;
            	        }
            	        
            	        
            	        }
            	        break;
            	    // Without an access keyword, static is followed directly by the identifier or
            	    // the function keyword, so two tokens suffice.
            	    case TOK_KW_STATIC:
            	    	{
            	        int LA33_24 = input.LA(2);
            	        
            	        if ( (LA33_24 == IDENTIFIER) )
            	        {
            	            alt33 = 2;
            	        }
            	        else if ( (LA33_24 == TOK_KW_FUNCTION) )
            	        {
            	            alt33 = 1;
            	        }
            	        
            	        
            	        }
            	        break;
            	    // A bare function keyword can only start a method declaration.
            	    case TOK_KW_FUNCTION:
            	    	{
            	        alt33 = 1;
            	        }
            	        break;
            	    // A leading identifier can only begin a member variable declaration in this
            	    // loop.
            	    case IDENTIFIER:
            	        {
            	        alt33 = 2;
            	        }
            	        break;
            	    // A bare plan keyword starts a plan declaration with the default access type.
            	    case TOK_KW_PLAN:
            	    	{
            	        alt33 = 3;
            	        }
            	        break;
            	    
            	    }
            	
            		// When alternative 4 remains, for example an access keyword followed by an
            		// unexpected token, the loop ends and the closing RBRACE match below reports
            		// the error.
            		switch (alt33) 
            		{
            		    case 1 :
            		        {
            		        	// YaccaiSpec.g:583:3: ( method_decl_stmt )=>f= method_decl_stmt
            		        	{
            		        		// The follow set is pushed for the nested call and popped
            		        		// right after it, as for every sub-rule in this file.
            		        		PushFollow(FOLLOW_method_decl_stmt_in_class_decl_stmt3510);
            		        		f = method_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmt;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			// Appended at the tail to keep source order alongside
            		        			// member variables and plans.
            		        			methods_and_members.AddLast(f);
            		        		}
            		        	}
            		        }
            		        break;
            		    case 2 :
            		        {
            		        	// YaccaiSpec.g:584:3: ( member_var_decl_stmt )=>h= member_var_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_member_var_decl_stmt_in_class_decl_stmt3523);
            		        		h = member_var_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmt;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			// Member variable declarations share the same list as
            		        			// methods and plans.
            		        			methods_and_members.AddLast(h);
            		        		}
            		        	}
            		        }
            		        break;
            		    case 3 :
            		        {
            		        	// YaccaiSpec.g:585:3: k= plan_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_plan_decl_stmt_in_class_decl_stmt3540);
            		        		k = plan_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmt;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			// Plans are also stored in the class's single members
            		        			// list.
            		        			methods_and_members.AddLast(k);
            		        		}
            		        	}
            		        }
            		        break;
            		
            		    // Reached whenever the lookahead does not start a member, which is the
            		    // normal exit at the closing brace.
            		    default:
            		        loop33 = false;
            		        break;
            		    }
            	} while (loop33);
            	
            	// Closing brace of the class body; reached only once the lookahead no longer
            	// starts a member.
            	Match(input,RBRACE,FOLLOW_RBRACE_in_class_decl_stmt3552); if (failed) return stmt;
            	if ( backtracking == 0 ) 
            	{
            		// Name, extends list, members and access type go into ClassDeclStmt, and the
            		// position comes from the class keyword token captured earlier.
            		stmt =  new Stmt(new ClassDeclStmt(id.Text, parameters, methods_and_members, access_type_of_this_class.m_accessType), MakeSrcPos( TOK_KW_CLASS1 ));
            	}
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports the error, then Recover skips input to resynchronise; stmt is still null, so
          // the caller receives null for this class.
          ReportError(re);
          Recover(input,re);
        }
        return stmt;
    }
    // $ANTLR end class_decl_stmt


    // $ANTLR start agent_class_decl_stmt
    // YaccaiSpec.g:603:1: agent_class_decl_stmt returns [Stmt stmt] : (d= access_type )? TOK_KW_AGENTCLASS id= IDENTIFIER ( TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE )? LBRACE ( ( plan_decl_stmt )=>f= plan_decl_stmt | ( method_decl_stmt )=>f= method_decl_stmt | ( member_var_decl_stmt )=>f= member_var_decl_stmt )* RBRACE ;
    public Stmt agent_class_decl_stmt() // throws RecognitionException [2]
    {   
        // Parses an agent class with the same overall shape as class_decl_stmt but its own
        // keyword, a decision that numbers plans first, and a single variable reused for every
        // member kind. Returns null until the closing brace has been matched with actions enabled.
        Stmt stmt = null;

        IToken id = null;
        IToken TOK_KW_AGENTCLASS7 = null;
        YaccaiAccessTypeWrapper d = null;

        ArrayList p = null;

        // f receives each member result in turn whatever its kind; it is appended to the list
        // before the next iteration overwrites it.
        Stmt f = null;



        LinkedList<Stmt> methods_and_members  = new LinkedList<Stmt>();
        ArrayList parameters = new ArrayList();
        parameters.Clear();
        methods_and_members.Clear();
        // An agent class without an access keyword also defaults to Public.
        YaccaiAccessTypeWrapper access_type_of_this_class = new YaccaiAccessTypeWrapper(YaccaiAccessType.Public);
        try 
    	{
            // YaccaiSpec.g:603:3: (d= access_type )? TOK_KW_AGENTCLASS id= IDENTIFIER ( TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE )? LBRACE ( ( plan_decl_stmt )=>f= plan_decl_stmt | ( method_decl_stmt )=>f= method_decl_stmt | ( member_var_decl_stmt )=>f= member_var_decl_stmt )* RBRACE
            {
            	// YaccaiSpec.g:603:3: (d= access_type )?
            	int alt34 = 2;
            	int LA34_0 = input.LA(1);
            	
            	// Same inclusive token range test as in class_decl_stmt, so it relies on the same
            	// ordering of the access keyword constants.
            	if ( ((LA34_0 >= TOK_KW_PUBLIC && LA34_0 <= TOK_KW_PROTECTED)) )
            	{
            	    alt34 = 1;
            	}
            	switch (alt34) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:603:4: d= access_type
            	        	{
            	        		PushFollow(FOLLOW_access_type_in_agent_class_decl_stmt3586);
            	        		d = access_type();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			access_type_of_this_class = d;
            	        		}
            	        	}
            	        }
            	        break;
            	
            	}


            	// Captured before Match consumes it, so the node's position points at the
            	// agentclass keyword rather than a preceding modifier.
            	TOK_KW_AGENTCLASS7 = input.LT(1);
            	Match(input,TOK_KW_AGENTCLASS,FOLLOW_TOK_KW_AGENTCLASS_in_agent_class_decl_stmt3597); if (failed) return stmt;
            	id = input.LT(1);
            	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_agent_class_decl_stmt3605); if (failed) return stmt;
            	// YaccaiSpec.g:604:3: ( TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE )?
            	int alt36 = 2;
            	int LA36_0 = input.LA(1);
            	
            	// The optional extends clause works exactly as in class_decl_stmt, with a
            	// brace-delimited parameter list.
            	if ( (LA36_0 == TOK_KW_EXTENDS) )
            	{
            	    alt36 = 1;
            	}
            	switch (alt36) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:604:4: TOK_KW_EXTENDS LBRACE p= parameter_list RBRACE
            	        	{
            	        		// Once extends is present, LBRACE, the parameter list and RBRACE
            	        		// are all mandatory.
            	        		Match(input,TOK_KW_EXTENDS,FOLLOW_TOK_KW_EXTENDS_in_agent_class_decl_stmt3610); if (failed) return stmt;
            	        		Match(input,LBRACE,FOLLOW_LBRACE_in_agent_class_decl_stmt3612); if (failed) return stmt;
            	        		PushFollow(FOLLOW_parameter_list_in_agent_class_decl_stmt3618);
            	        		p = parameter_list();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			// Replaces the default empty list only when actions are
            	        			// enabled.
            	        			parameters = p;
            	        		}
            	        		Match(input,RBRACE,FOLLOW_RBRACE_in_agent_class_decl_stmt3621); if (failed) return stmt;
            	        	}
            	        }
            	        break;
            	
            	}

            	// Opens the body of the agent class; members are read until the lookahead no
            	// longer starts one.
            	Match(input,LBRACE,FOLLOW_LBRACE_in_agent_class_decl_stmt3627); if (failed) return stmt;
            	// YaccaiSpec.g:605:3: ( ( plan_decl_stmt )=>f= plan_decl_stmt | ( method_decl_stmt )=>f= method_decl_stmt | ( member_var_decl_stmt )=>f= member_var_decl_stmt )*
            	bool loop37 = true;
            	do 
            	{
            	    // Here 1 is a plan, 2 a method, 3 a member variable and 4 ends the loop, a
            	    // numbering that differs from class_decl_stmt.
            	    int alt37 = 4;
            	    // Example traces: protected static function gives LA(3) TOK_KW_FUNCTION, so 2;
            	    // private plan gives 1; static x gives 3; RBRACE leaves 4.
            	    switch ( input.LA(1) ) 
            	    {
            	    case TOK_KW_PUBLIC:
            	    	{
            	        int LA37_20 = input.LA(2);
            	        
            	        // A plan after public is decided from the second token alone; static still
            	        // needs the third.
            	        if ( (LA37_20 == TOK_KW_PLAN) )
            	        {
            	            alt37 = 1;
            	        }
            	        else if ( (LA37_20 == TOK_KW_STATIC) )
            	        {
            	            int LA37_81 = input.LA(3);
            	            
            	            if ( (LA37_81 == TOK_KW_FUNCTION) )
            	            {
            	                alt37 = 2;
            	            }
            	            else if ( (LA37_81 == IDENTIFIER) )
            	            {
            	                alt37 = 3;
            	            }
            	            
            	            
            	        }
            	        else if ( (LA37_20 == TOK_KW_FUNCTION) )
            	        {
            	            alt37 = 2;
            	        }
            	        else if ( (LA37_20 == IDENTIFIER) )
            	        {
            	            alt37 = 3;
            	        }
            	        
            	        
            	        }
            	        break;
            	    case TOK_KW_PRIVATE:
            	    	{
            	        // The private branch tests its second token with a switch, but the
            	        // outcomes match the public and protected branches.
            	        switch ( input.LA(2) ) 
            	        {
            	        case TOK_KW_PLAN:
            	        	{
            	            alt37 = 1;
            	            }
            	            break;
            	        case TOK_KW_FUNCTION:
            	        	{
            	            alt37 = 2;
            	            }
            	            break;
            	        case TOK_KW_STATIC:
            	        	{
            	            int LA37_83 = input.LA(3);
            	            
            	            if ( (LA37_83 == IDENTIFIER) )
            	            {
            	                alt37 = 3;
            	            }
            	            else if ( (LA37_83 == TOK_KW_FUNCTION) )
            	            {
            	                alt37 = 2;
            	            }
            	            
            	            
            	            }
            	            break;
            	        case IDENTIFIER:
            	        	{
            	            alt37 = 3;
            	            }
            	            break;
            	        
            	        }
            	    
            	        }
            	        break;
            	    case TOK_KW_PROTECTED:
            	    	{
            	        int LA37_21 = input.LA(2);
            	        
            	        if ( (LA37_21 == TOK_KW_FUNCTION) )
            	        {
            	            alt37 = 2;
            	        }
            	        else if ( (LA37_21 == IDENTIFIER) )
            	        {
            	            alt37 = 3;
            	        }
            	        else if ( (LA37_21 == TOK_KW_PLAN) )
            	        {
            	            alt37 = 1;
            	        }
            	        else if ( (LA37_21 == TOK_KW_STATIC) )
            	        {
            	            int LA37_86 = input.LA(3);
            	            
            	            if ( (LA37_86 == TOK_KW_FUNCTION) )
            	            {
            	                alt37 = 2;
            	            }
            	            else if ( (LA37_86 == IDENTIFIER) )
            	            {
            	                alt37 = 3;
            	            }
            	            
            	            
            	        }
            	        
            	        
            	        }
            	        break;
            	    case TOK_KW_PLAN:
            	    	{
            	        alt37 = 1;
            	        }
            	        break;
            	    case TOK_KW_FUNCTION:
            	    	{
            	        alt37 = 2;
            	        }
            	        break;
            	    // Without an access keyword, the token after static separates a method from a
            	    // member variable.
            	    case TOK_KW_STATIC:
            	    	{
            	        int LA37_24 = input.LA(2);
            	        
            	        if ( (LA37_24 == TOK_KW_FUNCTION) )
            	        {
            	            alt37 = 2;
            	        }
            	        else if ( (LA37_24 == IDENTIFIER) )
            	        {
            	            alt37 = 3;
            	        }
            	        
            	        
            	        }
            	        break;
            	    // A leading identifier can only start a member variable.
            	    case IDENTIFIER:
            	        {
            	        alt37 = 3;
            	        }
            	        break;
            	    
            	    }
            	
            		// Alternative 4 stops the loop, and the RBRACE match that follows reports any
            		// token that was not a member start.
            		switch (alt37) 
            		{
            		    case 1 :
            		        {
            		        	// YaccaiSpec.g:605:3: ( plan_decl_stmt )=>f= plan_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_plan_decl_stmt_in_agent_class_decl_stmt3637);
            		        		// Plans come first in this loop's numbering but are stored in
            		        		// the same list as methods and fields.
            		        		f = plan_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmt;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			// Appended at the tail, so the agent class keeps members
            		        			// in source order.
            		        			methods_and_members.AddLast(f);
            		        		}
            		        	}
            		        }
            		        break;
            		    case 2 :
            		        {
            		        	// YaccaiSpec.g:606:3: ( method_decl_stmt )=>f= method_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_method_decl_stmt_in_agent_class_decl_stmt3650);
            		        		f = method_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmt;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			methods_and_members.AddLast(f);
            		        		}
            		        	}
            		        }
            		        break;
            		    case 3 :
            		        {
            		        	// YaccaiSpec.g:607:3: ( member_var_decl_stmt )=>f= member_var_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_member_var_decl_stmt_in_agent_class_decl_stmt3663);
            		        		f = member_var_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmt;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			methods_and_members.AddLast(f);
            		        		}
            		        	}
            		        }
            		        break;
            		
            		    // The normal exit at the closing brace also lands here.
            		    default:
            		        loop37 = false;
            		        break;
            		    }
            	} while (loop37);
            	
            	// Closing brace of the agent class body.
            	Match(input,RBRACE,FOLLOW_RBRACE_in_agent_class_decl_stmt3671); if (failed) return stmt;
            	if ( backtracking == 0 ) 
            	{
            		// Builds an AgentClassDeclStmt from name, extends list, members and access
            		// type, positioned at the agentclass keyword.
            		stmt =  new Stmt(new AgentClassDeclStmt(id.Text, parameters, methods_and_members, access_type_of_this_class.m_accessType), MakeSrcPos( TOK_KW_AGENTCLASS7 ));
            	}
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports the error and resynchronises the input; the caller receives null for this
          // agent class.
          ReportError(re);
          Recover(input,re);
        }
        return stmt;
    }
    // $ANTLR end agent_class_decl_stmt


    // $ANTLR start plan_decl_stmt
    // YaccaiSpec.g:622:1: plan_decl_stmt returns [Stmt stmt] : (d= access_type )? TOK_KW_PLAN id= IDENTIFIER LPAREN p= parameter_list RPAREN ( TOK_KW_PRECOND LPAREN ex= expression RPAREN )? ( TOK_KW_MAINTAINS LPAREN ex2= expression RPAREN )? LBRACE (s= statement )* RBRACE ;
    public Stmt plan_decl_stmt() // throws RecognitionException [2]
    {   
        // Parses a plan: an optional access keyword, the name, a parenthesised parameter list,
        // optional precond and maintains expressions in that fixed order, and a braced list of
        // statements. Like the class rules, it returns null until the closing brace has been
        // matched with actions enabled.
        Stmt stmt = null;

        IToken id = null;
        IToken TOK_KW_PLAN13 = null;
        YaccaiAccessTypeWrapper d = null;

        ArrayList p = null;

        Expr ex = null;

        Expr ex2 = null;

        Stmt s = null;



        // Plans default to Public when no access keyword is written.
        YaccaiAccessTypeWrapper access_type_of_this_plan = new YaccaiAccessTypeWrapper(YaccaiAccessType.Public);
        // pre and maintain stay null when their clause is absent; PlanDeclStmt receives the null
        // as it stands.
        Expr pre = null;
        Expr maintain = null;
        // Body statements are gathered in source order.
        LinkedList<Stmt> stmts = new LinkedList<Stmt>();
        stmts.Clear();
        
    	try 
    	{
            // YaccaiSpec.g:622:3: (d= access_type )? TOK_KW_PLAN id= IDENTIFIER LPAREN p= parameter_list RPAREN ( TOK_KW_PRECOND LPAREN ex= expression RPAREN )? ( TOK_KW_MAINTAINS LPAREN ex2= expression RPAREN )? LBRACE (s= statement )* RBRACE
            {
            	// YaccaiSpec.g:622:3: (d= access_type )?
            	int alt38 = 2;
            	int LA38_0 = input.LA(1);
            	
            	if ( ((LA38_0 >= TOK_KW_PUBLIC && LA38_0 <= TOK_KW_PROTECTED)) )
            	{
            	    alt38 = 1;
            	}
            	switch (alt38) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:622:4: d= access_type
            	        	{
            	        		PushFollow(FOLLOW_access_type_in_plan_decl_stmt3707);
            	        		d = access_type();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			access_type_of_this_plan = d;
            	        		}
            	        	}
            	        }
            	        break;
            	
            	}


            	// Captured before matching so the plan's position is its keyword, not a preceding
            	// modifier.
            	TOK_KW_PLAN13 = input.LT(1);
            	Match(input,TOK_KW_PLAN,FOLLOW_TOK_KW_PLAN_in_plan_decl_stmt3719); if (failed) return stmt;
            	id = input.LT(1);
            	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_plan_decl_stmt3727); if (failed) return stmt;
            	Match(input,LPAREN,FOLLOW_LPAREN_in_plan_decl_stmt3731); if (failed) return stmt;
            	// Unlike the class extends clause, the parenthesised parameter list is mandatory
            	// and its result goes straight into the node.
            	PushFollow(FOLLOW_parameter_list_in_plan_decl_stmt3740);
            	p = parameter_list();
            	followingStackPointer_--;
            	if (failed)
            		return stmt;
            	Match(input,RPAREN,FOLLOW_RPAREN_in_plan_decl_stmt3745); if (failed) return stmt;
            	// YaccaiSpec.g:624:4: ( TOK_KW_PRECOND LPAREN ex= expression RPAREN )?
            	int alt39 = 2;
            	int LA39_0 = input.LA(1);
            	
            	// precond must come before maintains. A plan written with maintains first matches
            	// maintains, then meets TOK_KW_PRECOND where LBRACE is required and fails.
            	if ( (LA39_0 == TOK_KW_PRECOND) )
            	{
            	    alt39 = 1;
            	}
            	switch (alt39) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:624:5: TOK_KW_PRECOND LPAREN ex= expression RPAREN
            	        	{
            	        		Match(input,TOK_KW_PRECOND,FOLLOW_TOK_KW_PRECOND_in_plan_decl_stmt3750); if (failed) return stmt;
            	        		Match(input,LPAREN,FOLLOW_LPAREN_in_plan_decl_stmt3752); if (failed) return stmt;
            	        		// The precondition is parsed by the general expression rule, so
            	        		// any expression is accepted between the parentheses.
            	        		PushFollow(FOLLOW_expression_in_plan_decl_stmt3758);
            	        		ex = expression();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			pre = ex;
            	        		}
            	        		Match(input,RPAREN,FOLLOW_RPAREN_in_plan_decl_stmt3761); if (failed) return stmt;
            	        	}
            	        }
            	        break;
            	
            	}

            	// YaccaiSpec.g:625:3: ( TOK_KW_MAINTAINS LPAREN ex2= expression RPAREN )?
            	int alt40 = 2;
            	// Only a maintains keyword immediately after the parameter list or precond clause
            	// enters this optional clause.
            	int LA40_0 = input.LA(1);
            	
            	// The maintains expression is passed after pre.
            	if ( (LA40_0 == TOK_KW_MAINTAINS) )
            	{
            	    alt40 = 1;
            	}
            	switch (alt40) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:625:4: TOK_KW_MAINTAINS LPAREN ex2= expression RPAREN
            	        	{
            	        		Match(input,TOK_KW_MAINTAINS,FOLLOW_TOK_KW_MAINTAINS_in_plan_decl_stmt3768); if (failed) return stmt;
            	        		Match(input,LPAREN,FOLLOW_LPAREN_in_plan_decl_stmt3770); if (failed) return stmt;
            	        		PushFollow(FOLLOW_expression_in_plan_decl_stmt3776);
            	        		ex2 = expression();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			maintain = ex2;
            	        		}
            	        		Match(input,RPAREN,FOLLOW_RPAREN_in_plan_decl_stmt3780); if (failed) return stmt;
            	        	}
            	        }
            	        break;
            	
            	}

            	// Opens the plan body; statements are read until the lookahead cannot start one.
            	Match(input,LBRACE,FOLLOW_LBRACE_in_plan_decl_stmt3786); if (failed) return stmt;
            	// YaccaiSpec.g:626:3: (s= statement )*
            	bool loop41 = true;
            	do 
            	{
            	    // Statement starts are recognised with one token: the ranges rely on the
            	    // ordering of the token type constants, and any other token, such as RBRACE,
            	    // ends the loop.
            	    int alt41 = 2;
            	    int LA41_0 = input.LA(1);
            	    
            	    if ( (LA41_0 >= TOK_KW_NEW && LA41_0 <= LPAREN) || LA41_0 == LBRACE || (LA41_0 >= TOK_KW_CREATE && LA41_0 <= TOK_KW_AT) || LA41_0 == TOK_KW_BELIEF || LA41_0 == TOK_KW_MATCH || (LA41_0 >= TOK_MINUS && LA41_0 <= TOK_BITWISE_NOT) || (LA41_0 >= TOK_SEMICOLON && LA41_0 <= TOK_KW_IF) || (LA41_0 >= TOK_KW_CASE && LA41_0 <= TOK_KW_DEFAULT) || (LA41_0 >= TOK_KW_SWITCH && LA41_0 <= TOK_KW_FOREACH) || (LA41_0 >= TOK_KW_CONTINUE && LA41_0 <= TOK_KW_AND) || (LA41_0 >= INT_LITERAL && LA41_0 <= CHAR_LITERAL) )
            	    {
            	        alt41 = 1;
            	    }
            	    
            	
            		switch (alt41) 
            		{
            			case 1 :
            			    // YaccaiSpec.g:626:4: s= statement
            			    {
            			    	PushFollow(FOLLOW_statement_in_plan_decl_stmt3796);
            			    	// Each statement is parsed by the general statement rule and
            			    	// appended only when actions are enabled.
            			    	s = statement();
            			    	followingStackPointer_--;
            			    	if (failed)
            			    		return stmt;
            			    	if ( backtracking == 0 ) 
            			    	{
            			    		// Tail insertion keeps body statements in source order.
            			    		stmts.AddLast(s);
            			    	}
            			    }
            			    break;
            		
            			// The usual exit, reached at the closing brace of the plan body.
            			default:
            			    loop41 = false;
            			    break;
            	    }
            	} while (loop41);
            	
            	// Closing brace of the plan body; a token that is neither a statement start nor
            	// RBRACE fails here.
            	Match(input,RBRACE,FOLLOW_RBRACE_in_plan_decl_stmt3804); if (failed) return stmt;
            	if ( backtracking == 0 ) 
            	{
            		// Name, parameters, precondition, maintains expression, statements and access
            		// type are passed in that order, and the position is the plan keyword.
            		stmt =  new Stmt(new PlanDeclStmt(id.Text, p, pre, maintain, stmts, access_type_of_this_plan.m_accessType), MakeSrcPos( TOK_KW_PLAN13 ));
            	}
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports and recovers; the caller receives null for this plan.
          ReportError(re);
          Recover(input,re);
        }
        return stmt;
    }
    // $ANTLR end plan_decl_stmt


    // $ANTLR start member_var_decl_stmt
    // YaccaiSpec.g:645:1: member_var_decl_stmt returns [Stmt stmt] : (d= access_type )? ( TOK_KW_STATIC )? id= IDENTIFIER ( TOK_EQ e= expression )? ( TOK_COMMA id2= IDENTIFIER ( TOK_EQ f= expression )? )* TOK_SEMICOLON ;
    public Stmt member_var_decl_stmt() // throws RecognitionException [2]
    {   
        // Parses one member variable declaration that may name several variables separated by
        // commas, each with an optional initializer. All names share one access type and one
        // static flag, and a semicolon ends the declaration.
        Stmt stmt = null;

        IToken id = null;
        IToken id2 = null;
        YaccaiAccessTypeWrapper d = null;

        Expr e = null;

        Expr f = null;



        // Member variables default to Private, unlike classes and plans, which default to Public.
        YaccaiAccessTypeWrapper access_type_of_this_member = new YaccaiAccessTypeWrapper(YaccaiAccessType.Private);
        // One flag covers every name in the declaration.
        bool is_static = false;
        // One entry per declared name, in source order.
        LinkedList<MemberVarExprPair> member_var_decls = new LinkedList<MemberVarExprPair>();
        member_var_decls.Clear();
        // pair always points at the most recently added name, so an initializer that follows
        // attaches to that name and not to an earlier one.
        MemberVarExprPair pair = null;

        
    	try 
    	{
            // YaccaiSpec.g:645:3: (d= access_type )? ( TOK_KW_STATIC )? id= IDENTIFIER ( TOK_EQ e= expression )? ( TOK_COMMA id2= IDENTIFIER ( TOK_EQ f= expression )? )* TOK_SEMICOLON
            {
            	// YaccaiSpec.g:645:3: (d= access_type )?
            	int alt42 = 2;
            	int LA42_0 = input.LA(1);
            	
            	// Same inclusive token range test as the other rules for the optional access
            	// keyword.
            	if ( ((LA42_0 >= TOK_KW_PUBLIC && LA42_0 <= TOK_KW_PROTECTED)) )
            	{
            	    alt42 = 1;
            	}
            	switch (alt42) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:645:4: d= access_type
            	        	{
            	        		PushFollow(FOLLOW_access_type_in_member_var_decl_stmt3838);
            	        		d = access_type();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			access_type_of_this_member = d;
            	        		}
            	        	}
            	        }
            	        break;
            	
            	}

            	// YaccaiSpec.g:646:3: ( TOK_KW_STATIC )?
            	int alt43 = 2;
            	int LA43_0 = input.LA(1);
            	
            	// static is accepted only after any access keyword: static private x skips the
            	// modifier, matches static, then fails at the identifier match on TOK_KW_PRIVATE.
            	if ( (LA43_0 == TOK_KW_STATIC) )
            	{
            	    alt43 = 1;
            	}
            	switch (alt43) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:646:4: TOK_KW_STATIC
            	        	{
            	        		Match(input,TOK_KW_STATIC,FOLLOW_TOK_KW_STATIC_in_member_var_decl_stmt3847); if (failed) return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			// Set only when actions run, so speculative parses leave the
            	        			// flag false.
            	        			is_static = true;
            	        		}
            	        	}
            	        }
            	        break;
            	
            	}

            	// The first name is captured before Match consumes it; it also supplies the
            	// declaration's source position.
            	id = input.LT(1);
            	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_member_var_decl_stmt3858); if (failed) return stmt;
            	if ( backtracking == 0 ) 
            	{
            		// Created with a null expression that is filled in only if TOK_EQ follows.
            		// Example: public static a = 1, b; yields pairs (a, 1) and (b, null),
            		// is_static true and access Public.
            		pair = new MemberVarExprPair(id.Text, null);
            		member_var_decls.Add(pair);
            	}
            	// YaccaiSpec.g:648:3: ( TOK_EQ e= expression )?
            	int alt44 = 2;
            	int LA44_0 = input.LA(1);
            	
            	// An equals sign right after the first name introduces its initializer.
            	if ( (LA44_0 == TOK_EQ) )
            	{
            	    alt44 = 1;
            	}
            	switch (alt44) 
            	{
            	    case 1 :
            	        {
            	        	// YaccaiSpec.g:648:4: TOK_EQ e= expression
            	        	{
            	        		Match(input,TOK_EQ,FOLLOW_TOK_EQ_in_member_var_decl_stmt3865); if (failed) return stmt;
            	        		PushFollow(FOLLOW_expression_in_member_var_decl_stmt3871);
            	        		e = expression();
            	        		followingStackPointer_--;
            	        		if (failed)
            	        			return stmt;
            	        		if ( backtracking == 0 ) 
            	        		{
            	        			// Attaches the initializer to the first name's pair.
            	        			pair.m_expr = e;
            	        		}
            	        	}
            	        }
            	        break;
            	
            	}

            	// YaccaiSpec.g:649:3: ( TOK_COMMA id2= IDENTIFIER ( TOK_EQ f= expression )? )*
            	bool loop46 = true;
            	do 
            	{
            	    int alt46 = 2;
            	    int LA46_0 = input.LA(1);
            	    
            	    // Each comma introduces another name with its own optional initializer; the
            	    // loop ends at the first non-comma token.
            	    if ( (LA46_0 == TOK_COMMA) )
            	    {
            	        alt46 = 1;
            	    }
            	    
            	
            		switch (alt46) 
            		{
            			case 1 :
            			    // YaccaiSpec.g:649:4: TOK_COMMA id2= IDENTIFIER ( TOK_EQ f= expression )?
            			    {
            			    	// After a comma an identifier is mandatory, so a trailing comma
            			    	// before the semicolon fails here.
            			    	Match(input,TOK_COMMA,FOLLOW_TOK_COMMA_in_member_var_decl_stmt3879); if (failed) return stmt;
            			    	id2 = input.LT(1);
            			    	Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_member_var_decl_stmt3885); if (failed) return stmt;
            			    	if ( backtracking == 0 ) 
            			    	{
            			    		// Replaces pair with the new entry so a following initializer
            			    		// goes to this name.
            			    		pair = new MemberVarExprPair(id2.Text, null);
            			    		member_var_decls.Add(pair);
            			    	}
            			    	// YaccaiSpec.g:651:3: ( TOK_EQ f= expression )?
            			    	int alt45 = 2;
            			    	int LA45_0 = input.LA(1);
            			    	
            			    	if ( (LA45_0 == TOK_EQ) )
            			    	{
            			    	    alt45 = 1;
            			    	}
            			    	switch (alt45) 
            			    	{
            			    	    case 1 :
            			    	        {
            			    	        	// YaccaiSpec.g:651:4: TOK_EQ f= expression
            			    	        	{
            			    	        		Match(input,TOK_EQ,FOLLOW_TOK_EQ_in_member_var_decl_stmt3893); if (failed) return stmt;
            			    	        		PushFollow(FOLLOW_expression_in_member_var_decl_stmt3899);
            			    	        		f = expression();
            			    	        		followingStackPointer_--;
            			    	        		if (failed)
            			    	        			return stmt;
            			    	        		if ( backtracking == 0 ) 
            			    	        		{
            			    	        			// Initializer for the name just read in this
            			    	        			// iteration.
            			    	        			pair.m_expr = f;
            			    	        		}
            			    	        	}
            			    	        }
            			    	        break;
            			    	
            			    	}

            			    }
            			    break;
            		
            			// Any token other than a comma ends the name list.
            			default:
            			    loop46 = false;
            			    break;
            	    }
            	} while (loop46);
            	
            	// A semicolon must end the declaration; any other token after the last name fails
            	// here.
            	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_member_var_decl_stmt3908); if (failed) return stmt;
            	if ( backtracking == 0 ) 
            	{
            		// The position comes from the first identifier, since the declaration may
            		// start without any keyword.
            		stmt =  new Stmt(new MemberVarDeclStmt(member_var_decls, is_static, access_type_of_this_member.m_accessType), MakeSrcPos( id ));
            	}
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports and recovers; the enclosing class loop receives null for this declaration.
          ReportError(re);
          Recover(input,re);
        }
        return stmt;
    }
    // $ANTLR end member_var_decl_stmt


    // $ANTLR start include_stmt
    // YaccaiSpec.g:670:1: include_stmt returns [Stmt stmt] : TOK_KW_INCLUDE ex= string_literal TOK_SEMICOLON ;
    public Stmt include_stmt() // throws RecognitionException [2]
    {   
        // Parses include followed by a string literal and a semicolon, producing a Stmt of kind
        // Include that carries the literal expression and the position of the include keyword.
        Stmt stmt = null;

        IToken TOK_KW_INCLUDE29 = null;
        Expr ex = null;

        
    	try 
    	{
            // YaccaiSpec.g:670:3: TOK_KW_INCLUDE ex= string_literal TOK_SEMICOLON
            {
            	// Captured before Match consumes it, for the include's source position.
            	TOK_KW_INCLUDE29 = input.LT(1);
            	Match(input,TOK_KW_INCLUDE,FOLLOW_TOK_KW_INCLUDE_in_include_stmt3930); if (failed) return stmt;
            	PushFollow(FOLLOW_string_literal_in_include_stmt3938);
            	// Only a string literal is accepted as the include target, not a general
            	// expression.
            	ex = string_literal();
            	followingStackPointer_--;
            	if (failed)
            		return stmt;
            	Match(input,TOK_SEMICOLON,FOLLOW_TOK_SEMICOLON_in_include_stmt3940); if (failed) return stmt;
            	if ( backtracking == 0 ) 
            	{
            		// Unlike the declaration rules, this uses the Stmt constructor that takes a
            		// kind, a position and an expression.
            		stmt =  new Stmt(StmtKind.Include, MakeSrcPos( TOK_KW_INCLUDE29 ), ex);
            	}
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports and recovers; translation_unit receives null for this include.
          ReportError(re);
          Recover(input,re);
        }
        return stmt;
    }
    // $ANTLR end include_stmt


    // $ANTLR start translation_unit
    // YaccaiSpec.g:681:1: translation_unit returns [LinkedList<Stmt> stmts] : ( include_stmt )* ( ( class_decl_stmt )=>c= class_decl_stmt | ( agent_class_decl_stmt )=>c= agent_class_decl_stmt )* EOF ;
    public LinkedList<Stmt> translation_unit() // throws RecognitionException [2]
    {   
        // Parses a whole source: includes first, then any number of class and agent class
        // declarations, then end of input. Returns all of them in one list in source order.
        LinkedList<Stmt> stmts = null;

        Stmt s = null;

        Stmt c = null;


        // Despite its name, this list holds the includes as well as the classes, in the order
        // read.
        LinkedList<Stmt> classes = new LinkedList<Stmt>();
        classes.Clear();
        
    	try 
    	{
            // YaccaiSpec.g:681:3: ( include_stmt )* ( ( class_decl_stmt )=>c= class_decl_stmt | ( agent_class_decl_stmt )=>c= agent_class_decl_stmt )* EOF
            {
            	// YaccaiSpec.g:681:3: ( include_stmt )*
            	bool loop47 = true;
            	do 
            	{
            	    int alt47 = 2;
            	    int LA47_0 = input.LA(1);
            	    
            	    // Includes are accepted only before the first class; an include after a class
            	    // ends the class loop and the EOF match then fails.
            	    if ( (LA47_0 == TOK_KW_INCLUDE) )
            	    {
            	        alt47 = 1;
            	    }
            	    
            	
            		switch (alt47) 
            		{
            			case 1 :
            			    // YaccaiSpec.g:681:4: include_stmt
            			    {
            			    	PushFollow(FOLLOW_include_stmt_in_translation_unit3971);
            			    	s = include_stmt();
            			    	followingStackPointer_--;
            			    	if (failed)
            			    		return stmts;
            			    	if ( backtracking == 0 ) 
            			    	{
            			    		// Includes go into the same list as the classes that follow
            			    		// them.
            			    		classes.AddLast(s);
            			    	}
            			    }
            			    break;
            		
            			default:
            			    loop47 = false;
            			    break;
            	    }
            	} while (loop47);
            	
            	// YaccaiSpec.g:682:3: ( ( class_decl_stmt )=>c= class_decl_stmt | ( agent_class_decl_stmt )=>c= agent_class_decl_stmt )*
            	bool loop48 = true;
            	do 
            	{
            	    // 3 means the next token does not begin a class and ends the loop; an access
            	    // keyword followed by neither class keyword also leaves 3.
            	    int alt48 = 3;
            	    // Two tokens decide the kind. Example: private agentclass A gives LA(2)
            	    // TOK_KW_AGENTCLASS, so 2; class B gives 1; EOF gives 3.
            	    switch ( input.LA(1) ) 
            	    {
            	    case TOK_KW_PUBLIC:
            	    	{
            	        int LA48_28 = input.LA(2);
            	        
            	        if ( (LA48_28 == TOK_KW_AGENTCLASS) )
            	        {
            	            alt48 = 2;
            	        }
            	        else if ( (LA48_28 == TOK_KW_CLASS) )
            	        {
            	            alt48 = 1;
            	        }
            	        
            	        
            	        }
            	        break;
            	    case TOK_KW_PRIVATE:
            	    	{
            	        int LA48_29 = input.LA(2);
            	        
            	        if ( (LA48_29 == TOK_KW_AGENTCLASS) )
            	        {
            	            alt48 = 2;
            	        }
            	        else if ( (LA48_29 == TOK_KW_CLASS) )
            	        {
            	            alt48 = 1;
            	        }
            	        
            	        
            	        }
            	        break;
            	    case TOK_KW_PROTECTED:
            	    	{
            	        int LA48_30 = input.LA(2);
            	        
            	        if ( (LA48_30 == TOK_KW_AGENTCLASS) )
            	        {
            	            alt48 = 2;
            	        }
            	        else if ( (LA48_30 == TOK_KW_CLASS) )
            	        {
            	            alt48 = 1;
            	        }
            	        
            	        
            	        }
            	        break;
            	    case TOK_KW_CLASS:
            	    	{
            	        alt48 = 1;
            	        }
            	        break;
            	    case TOK_KW_AGENTCLASS:
            	    	{
            	        alt48 = 2;
            	        }
            	        break;
            	    
            	    }
            	
            		// Alternative 1 parses a plain class, 2 an agent class, and 3 stops the loop.
            		switch (alt48) 
            		{
            		    case 1 :
            		        {
            		        	// YaccaiSpec.g:682:4: ( class_decl_stmt )=>c= class_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_class_decl_stmt_in_translation_unit3983);
            		        		c = class_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmts;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			// Classes and agent classes are interleaved freely and
            		        			// stored in source order.
            		        			classes.AddLast(c);
            		        		}
            		        	}
            		        }
            		        break;
            		    case 2 :
            		        {
            		        	// YaccaiSpec.g:683:3: ( agent_class_decl_stmt )=>c= agent_class_decl_stmt
            		        	{
            		        		PushFollow(FOLLOW_agent_class_decl_stmt_in_translation_unit3992);
            		        		c = agent_class_decl_stmt();
            		        		followingStackPointer_--;
            		        		if (failed)
            		        			return stmts;
            		        		if ( backtracking == 0 ) 
            		        		{
            		        			classes.AddLast(c);
            		        		}
            		        	}
            		        }
            		        break;
            		
            		    default:
            		        loop48 = false;
            		        break;
            		    }
            	} while (loop48);
            	
            	// The list is handed over before EOF is matched, so if that match ends in a
            	// recognition error the catch path still returns the declarations read so far.
            	if ( backtracking == 0 ) 
            	{
            		stmts = classes;
            	}
            	// Requiring EOF makes trailing tokens, such as a late include or a stray
            	// statement, an error instead of being ignored.
            	Match(input,EOF,FOLLOW_EOF_in_translation_unit4004); if (failed) return stmts;
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports and recovers; stmts holds the collected list only if it was assigned before
          // the error.
          ReportError(re);
          Recover(input,re);
        }
        return stmts;
    }
    // $ANTLR end translation_unit


    // $ANTLR start yaccai_expr
    // YaccaiSpec.g:687:1: yaccai_expr returns [Expr expr] : expression EOF ;
    public Expr yaccai_expr() // throws RecognitionException [2]
    {   
        // Parses the entire input as a single expression followed by end of input, for callers
        // that need one expression rather than a translation unit.
        Expr expr = null;

        Expr expression31 = null;


        
    	try 
    	{
            // YaccaiSpec.g:687:3: expression EOF
            {
            	// Uses the same expression rule that plans and member initializers use.
            	PushFollow(FOLLOW_expression_in_yaccai_expr4032);
            	expression31 = expression();
            	followingStackPointer_--;
            	if (failed)
            		return expr;
            	if ( backtracking == 0 ) 
            	{
            		// Set before EOF is matched, so on a trailing-token error the parsed
            		// expression is still returned after recovery.
            		expr = expression31;
            	}
            	// Any tokens left after a complete expression make this match fail.
            	Match(input,EOF,FOLLOW_EOF_in_yaccai_expr4038); if (failed) return expr;
            }
        }

          catch (RecognitionException re) 
    	{
          // Reports and recovers; expr keeps whatever was assigned before the error.
          ReportError(re);
          Recover(input,re);
        }
        return expr;
    }
    // $ANTLR end yaccai_expr

   }
}

 // namespace  Yaccai 
