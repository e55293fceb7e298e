/*
 * Each test runs a Yaccai script through Programs.Yaccai and compares its standard output, and for
 * error cases its exit code, with an exact expected string. Run fails with the captured output on
 * any nonzero exit code, so tests that expect an error call Programs.Yaccai directly. The expected
 * strings fix the language's behaviour: comparisons and logical operators print 1 or 0, integer
 * division truncates, and runtime errors write place, message and script stack trace to standard
 * output with exit code 1.
 */
using Xunit;

namespace Yaccai.Tests
{
    /// <summary>Plain scripts run through the built yaccai; each checks what the script prints.</summary>
    public class LanguageTests
    {
        static string Run(string script, string args = "")
        {
            var r = Programs.Yaccai(script, args);
            Assert.True(r.ExitCode == 0, r.Out + r.Err);
            return r.Out;
        }

        [Fact]
        public void MainCallsIntoDotNetAndInstanceOf()
        {
            // Math.Abs(-4) + Math.Max(2, 9) adds to 13 before printing. Random.Next(1, 2) can only
            // give 1, the upper bound being exclusive. The last line expects ReadLine to return
            // null at the end of standard input.
            var output = Run("""
                class A
                {
                  function Main(args)
                  {
                    Console.WriteLine(args.Length + " " + args[1]);
                    Console.WriteLine(Math.Abs(-4) + Math.Max(2, 9));
                    Console.WriteLine(Random.Next(1, 2));
                    Console.WriteLine(InstanceOf(args, Array) + " " + InstanceOf("x", Array));
                    Console.WriteLine(Console.ReadLine() == null);
                  }
                }
                """, "a b");
            Assert.Equal("2 b\n13\n1\n1 0\n1\n", output);
        }

        [Fact]
        public void ClassesFieldsStaticsConstructorsAndInheritance()
        {
            // Kid gets members from both bases, so 1+2+3 prints 6. Twice calls Get unqualified,
            // giving 6, and the inner block still sees n = 99. In new Counter(1) { n = v }, the
            // initializer runs after the constructor, so Get gives 5. "x" + 0 + 1 + 2 concatenates
            // left to right to "x012". Both anonymous objects sum to 10 whatever their field
            // order.
            var output = Run("""
                class Base1 { public a = 1; function Hello() { return "base1"; } }
                class Base2 { public b = 2; }
                class Kid extends {Base1, Base2} { public c = 3; }
                class Counter
                {
                  n = 0;
                  m = new Array();
                  static total = 0;
                  function Counter(start) { n = start; }
                  function Twice() { return Get() * 2; }
                  function Get() { return this.n; }
                  static function Bump() { Counter.total += 1; return Counter.total; }
                }
                class A
                {
                  static s = "x";
                  static arr = new Array();
                  function Main(args)
                  {
                    k = new Kid();
                    Console.WriteLine(k.a + k.b + k.c + " " + k.Hello());
                    n = 99;
                    {
                      v = 5;
                      c = new Counter(3);
                      Console.WriteLine(c.Twice() + " " + n);
                      d = new Counter(1) { n = v };
                      Console.WriteLine(d.Get());
                    }
                    Console.WriteLine(A.s + A.arr.Length + Counter.Bump() + Counter.Bump());
                    p = new { a = 1, b = 2 };
                    q = new { b = 4, a = 3 };
                    Console.WriteLine(p.a + p.b + q.a + q.b);
                  }
                }
                """);
            Assert.Equal("6 base1\n6 99\n5\nx012\n10\n", output);
        }

        [Fact]
        public void ControlFlow()
        {
            // do-while brings i to 3, and while(1) raises it to 6, where it breaks. In the for
            // loop, continue in case 1 skips "after1", break only leaves the switch, and default
            // needs no break. foreach skips "y".
            var output = Run("""
                class A
                {
                  function Main(args)
                  {
                    i = 0;
                    do { i += 1; } while (i < 3);
                    while (1) { if (i > 5) break; else i += 1; }
                    ;
                    Console.WriteLine(i);
                    for (j = 0; j < 4; j += 1)
                    {
                      switch (j)
                      {
                        case 1: continue;
                        case 2: Console.WriteLine("two"); break;
                        default: Console.WriteLine("j" + j);
                      }
                      Console.WriteLine("after" + j);
                    }
                    foreach (a in args) { if (a.Equals("y")) continue; Console.WriteLine(a); }
                  }
                }
                """, "x y z");
            Assert.Equal("6\nj0\nafter0\ntwo\nafter2\nj3\nafter3\nx\nz\n", output);
        }

        [Fact]
        public void ObjectComparisonsCallOperatorEqEq()
        {
            // Only Gt, Lt and EqEq are defined, yet >= and <= work: 2 >= 2 gives 1, which needs
            // operatorEqEq, and 1 >= 2 gives 0. operatorPlus returns a new V whose x is 5.
            var output = Run("""
                class V
                {
                  public x;
                  function V(a) { x = a; }
                  function operatorGt(o) { return x > o.x; }
                  function operatorLt(o) { return x < o.x; }
                  function operatorEqEq(o) { return x == o.x; }
                  function operatorPlus(o) { return new V(x + o.x); }
                }
                class A
                {
                  function Main(args)
                  {
                    Console.WriteLine((new V(2) >= new V(2)) + " " + (new V(2) <= new V(2)) + " " + (new V(1) >= new V(2)));
                    Console.WriteLine((new V(2) + new V(3)).x);
                  }
                }
                """);
            Assert.Equal("1 1 0\n5\n", output);
        }

        [Fact]
        public void OperatorsGiveWhatCSharpGives()
        {
            // 13/3 truncates to 4 and 13%3 is 1, and ~13 is -14. The compound chain runs 5+2=7,
            // 7-1=6, 6*3=18, 18/4=4, 4%3=1. The shift chain runs 5<<2=20, 20>>1=10, 10&6=2,
            // 2|9=11, 11^5=14. The array gives 1<<3=8 and (2+5)*2=14. "c = b += 2" prints "3 3",
            // so an assignment yields the assigned value.
            var output = Run("""
                class A
                {
                  function Main(args)
                  {
                    x = 13; y = 3;
                    Console.WriteLine((x + y) + " " + (x - y) + " " + (x * y) + " " + (x / y) + " " + (x % y));
                    Console.WriteLine((x < y) + " " + (x > y) + " " + (x <= 13) + " " + (x >= 14) + " " + (x == 13) + " " + (x != 13));
                    Console.WriteLine((x && 0) + " " + (x || 0) + " " + !x + " " + -x + " " + +x + " " + +2.5 + " " + ~x);
                    Console.WriteLine((x << 2) + " " + (x >> 1) + " " + (x & 6) + " " + (x | 6) + " " + (x ^ 6));
                    a = 5; a += 2; a -= 1; a *= 3; a /= 4; a %= 3; Console.WriteLine(a);
                    a = 5; a <<= 2; a >>= 1; a &= 6; a |= 9; a ^= 5; Console.WriteLine(a);
                    arr = new Array(2); arr[0] = 1; arr[1] = 2;
                    arr[1] += 5; arr[0] <<= 3; arr[1] *= 2;
                    Console.WriteLine(arr[0] + " " + arr[1]);
                    b = 1; c = b += 2; Console.WriteLine(c + " " + b);
                  }
                }
                """);
            Assert.Equal("16 10 39 4 1\n0 1 1 0 1 0\n0 1 0 -13 13 2.5 -14\n52 6 4 15 11\n1\n14\n8 14\n3 3\n", output);
        }

        [Fact]
        public void BitwiseOperatorOnAStringIsARuntimeError()
        {
            // & on a string fails only when executed. The message goes to standard output and the
            // exit code is 1.
            var r = Programs.Yaccai("class A { function Main(args) { s = \"ab\"; t = s & 1; } }");
            Assert.Contains("Invalid argument for operator &", r.Out);
            Assert.Equal(1, r.ExitCode);
        }

        [Fact]
        public void ArraysAndStrings()
        {
            var output = Run("""
                class A
                {
                  function Main(args)
                  {
                    a = new Array(3);
                    a[1] = 5;
                    b = new Array();
                    b.Add("x");
                    Console.WriteLine(a.Length + " " + a[1] + " " + b.Length + b[0]);
                    parts = "12,3.5,x".Split(",");
                    Console.WriteLine(parts[0].ToInt() + 1);
                    Console.WriteLine(parts[1].ToDouble() * 2);
                    Console.WriteLine("x".Equals(parts[2]));
                    Console.WriteLine("q\"t\\ 'c'" + '\n' + "a\tb");
                  }
                }
                """);
            Assert.Equal("3 5 1x\n13\n7\n1\nq\"t\\ 'c'\na\tb\n", output);
        }

        [Fact]
        public void IncludeLoadsAnotherFile()
        {
            // The files argument supplies lib.yac for this run, and the include statement names
            // it.
            var r = Programs.Yaccai("""
                include "lib.yac";
                class A { function Main(args) { Console.WriteLine(B.Twice(21)); } }
                """, files: ("lib.yac", "class B { static function Twice(x) { return x * 2; } }"));
            Assert.Equal("42\n", r.Out);
        }

        [Fact]
        public void BeliefsFactQueryAndRemove()
        {
            // Queries return facts in the order they were added. where filters through the alias
            // q, keeping ann (30) and cy (40), and {name, age} projects those members. remove
            // returns what it removes: with age < 35 that is ann and bob, leaving 1 fact, and the
            // plain remove takes cy, leaving 0.
            var output = Run("""
                class Person
                {
                  public name;
                  public age;
                  function Person(n, a) { name = n; age = a; }
                }
                class A
                {
                  function Main(args)
                  {
                    p = new Person("ann", 30);
                    belief fact p;
                    p = new Person("bob", 20);
                    belief fact p;
                    belief fact new Person("cy", 40);
                    foreach (x in belief query Person) Console.WriteLine(x.name);
                    foreach (x in belief query Person as q where q.age > 25) Console.WriteLine("old " + x.name);
                    foreach (x in belief query Person as q {name, age}) Console.WriteLine("name " + x.name);
                    foreach (x in belief remove Person as q {name, age} where q.age < 35) Console.WriteLine("removed " + x.name);
                    Console.WriteLine((belief query Person).Length);
                    foreach (x in belief remove Person) Console.WriteLine("removed " + x.name);
                    Console.WriteLine((belief query Person).Length);
                  }
                }
                """);
            Assert.Equal("ann\nbob\ncy\nold ann\nold cy\nname ann\nname bob\nname cy\n" +
                "removed ann\nremoved bob\n1\nremoved cy\n0\n", output);
        }

        [Fact]
        public void BeliefJoinWithAndWithoutMemberList()
        {
            // Each Order is paired with the Item whose id equals o.item. With {name, qty}, a row
            // has only those members. Without a member list it has members of both, and x.id
            // prints 10, 11 and 12, so Order's id is kept over Item's. A projected result can be
            // joined again through its alias r.
            var output = Run("""
                class Order { public id; public item; public qty; function Order(i, it, q) { id = i; item = it; qty = q; } }
                class Item { public id; public name; function Item(i, n) { id = i; name = n; } }
                class A
                {
                  function Main(args)
                  {
                    belief fact new Item(1, "pen");
                    belief fact new Item(2, "ink");
                    belief fact new Order(10, 1, 3);
                    belief fact new Order(11, 2, 1);
                    belief fact new Order(12, 1, 5);
                    rows = belief query Order as o join belief query Item as i on o.item == i.id as r {name, qty} where r.qty > 1;
                    foreach (x in rows) Console.WriteLine(x.name + " x" + x.qty);
                    all = belief query Order as o join belief query Item as i on o.item == i.id;
                    foreach (x in all) Console.WriteLine(x.id + " " + x.item + " " + x.name + " " + x.qty);
                    two = belief query Order as o join belief query Item as i on o.item == i.id as r {item, qty} where r.qty > 1
                      join belief query Item as k on r.item == k.id;
                    foreach (x in two) Console.WriteLine(x.name + " x" + x.qty);
                  }
                }
                """);
            Assert.Equal("pen x3\npen x5\n10 1 pen 3\n11 2 ink 1\n12 1 pen 5\npen x3\npen x5\n", output);
        }

        [Fact]
        public void MatchCapturesAndWildcard()
        {
            // The arguments are "go 5", "say a b" and "x=y". @{n} captures one word. @{w}+ matches
            // one or more words, and w holds the last one, "b". * catches every other input.
            var output = Run("""
                class A
                {
                  function Main(args)
                  {
                    foreach (s in args)
                    {
                      match s with
                      {
                        "go", @{n} -> Console.WriteLine("go " + n);
                      | "say", @{w}+ -> Console.WriteLine("say " + w);
                      | * -> Console.WriteLine("other " + s);
                      }
                    }
                  }
                }
                """, "\"go 5\" \"say a b\" \"x=y\"");
            Assert.Equal("go 5\nsay b\nother x=y\n", output);
        }

        [Fact]
        public void PlansOnObjectsWithPrecond()
        {
            // A failing precond skips the body and the call returns 0. A run plan returns a value
            // that if treats as true. Run calls Count(1) unqualified, so n goes 3, then 4.
            var output = Run("""
                class W
                {
                  n = 0;
                  plan Count(k) precond (k > 0) { n += k; Console.WriteLine("counted " + n); }
                  function Run() { return Count(1); }
                }
                class A
                {
                  function Main(args)
                  {
                    w = new W();
                    if (w.Count(3)) Console.WriteLine("ran");
                    Console.WriteLine(w.Count(0));
                    w.Run();
                  }
                }
                """);
            Assert.Equal("counted 3\nran\n0\ncounted 4\n", output);
        }

        [Fact]
        public void PlanStatementsAndOrPar()
        {
            // and stops at the first failing plan, so Walk(0) skips Rest, while with Walk(1) both
            // run. or stops at the first plan that succeeds, Walk(2), leaving Rest unrun. par
            // prints "walk 3" and "rest", and Walk(0) fails silently.
            var output = Run("""
                class W
                {
                  plan Walk(n) precond (n > 0) { Console.WriteLine("walk " + n); }
                  plan Rest() { Console.WriteLine("rest"); }
                  function Go()
                  {
                    and (this.Walk(0), this.Rest());
                    and (this.Walk(1), this.Rest());
                    or (this.Walk(0), this.Walk(2), this.Rest());
                    par (this.Walk(0), this.Walk(3), this.Rest());
                  }
                }
                class A { function Main(args) { w = new W(); w.Go(); } }
                """);
            Assert.Equal("walk 1\nrest\nwalk 2\nwalk 3\nrest\n", output);
        }

        [Fact]
        public void ExpressionTextEvalSleepStackTraceAndExit()
        {
            // @{ ... } yields the expression's source text, which EvalExpr evaluates to 7. The
            // stack trace lists the innermost frame first with file, line and column. Exit(3) ends
            // the script at once and sets the exit code.
            var r = Programs.Yaccai("""
                class A
                {
                  function Main(args)
                  {
                    e = @{ 1 + 2 * 3 };
                    Console.WriteLine(e);
                    Console.WriteLine(Environment.EvalExpr(e));
                    Environment.Sleep(10);
                    Environment.PrintStackTrace();
                    Environment.Exit(3);
                    Console.WriteLine("not here");
                  }
                }
                """);
            Assert.Equal("1 + 2 * 3\n7\nStack trace: \nEnvironment.PrintStackTrace : main.yac : (9, 31)\nMain : main.yac : (3, 2)\n", r.Out);
            Assert.Equal(3, r.ExitCode);
        }

        [Fact]
        public void RuntimeErrorReportsPlaceMessageAndStack()
        {
            // A missing attribute on 3 is caught only at runtime. The report gives file, line and
            // column, then the message, then the script's stack trace, and the exit code is 1.
            var r = Programs.Yaccai("""
                class A
                {
                  function F(x) { return x.Missing; }
                  function Main(args) { F(3); }
                }
                """);
            Assert.Equal("Runtime error at : main.yac, line 3, col 27\nInvalid attribute reference: attribute 'Missing'\n" +
                "Stack trace: \nF : main.yac : (4, 25)\nMain : main.yac : (4, 2)\n", r.Out);
            Assert.Equal(1, r.ExitCode);
        }
    }
}
