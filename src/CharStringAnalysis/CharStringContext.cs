/*
 * Runs one glyph's Type 2 charstring just far enough to learn which subroutines it calls. The
 * constructor picks the font's local subroutines, the global subroutines and the glyph's program
 * bytes. Bytes are read with ReadByte, each decoded operator calls the matching method, and End
 * reports when the glyph is done. Call saves the current program and position on a stack and
 * switches to the subroutine's bytes; Return, or End when a subroutine runs out of bytes, switches
 * back. Drawing operators only clear the operand stack, while stem operators count stems so that
 * mask bytes can be skipped. Afterwards the two sorted sets hold every subroutine index that was
 * called.
 */
using System;
using System.Collections.Generic;
using IndexTables;
using CffFormat;
using PostScriptFunctions;

namespace CharStringAnalysis
{
    /// <summary>
    /// Runs the glyph program (Type 2 charstring) of one glyph of a compact font, following its
    /// subroutine calls, and records which local and global subroutines it uses. Only what the
    /// program's control flow needs is kept: the operand stack, the transient array and the
    /// number of stem hints (which sets the length of hintmask and cntrmask data).
    /// </summary>
    internal class CharStringContext : CharStringDevice
    {
        private readonly CffIndex localSubrs;
        private readonly CffIndex globalSubrs;
        /// <summary>
        /// Each entry is a calling program and the position just after its call operator, so
        /// execution resumes there.
        /// </summary>
        private readonly Stack<Tuple<byte[], int>> callers = new Stack<Tuple<byte[], int>>();
        private readonly List<double> stack = new List<double>();
        /// <summary>
        /// Thirty-two slots for put and get; an index outside 0 to 31 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly double[] transient = new double[32];
        private readonly SortedSet<int> usedLocalSubrs = new SortedSet<int>();
        private readonly SortedSet<int> usedGlobalSubrs = new SortedSet<int>();
        /// <summary>
        /// The fixed seed makes the random operator give the same sequence on every run, so the
        /// same glyph always takes the same path.
        /// </summary>
        private readonly Random random = new Random(0);
        private byte[] program;
        private int position;
        /// <summary>
        /// Accumulates across the whole glyph, subroutines included, because a mask's length
        /// depends on every stem declared before it.
        /// </summary>
        private int stemCount;
        private bool ended;

        public CharStringContext(CffReader reader, int fontIndex, int glyphId)
        {
            localSubrs = reader.GetLocalSubrsIndex(fontIndex);
            globalSubrs = reader.GetGlobalSubrsIndex();
            program = reader.GetCharStringsIndex(fontIndex).GetBytes(glyphId);
        }

        public SortedSet<int> GetUsedLocalSubrs()
        {
            return usedLocalSubrs;
        }

        public SortedSet<int> GetUsedGlobalSubrs()
        {
            return usedGlobalSubrs;
        }

        /// <summary>
        /// A subroutine that runs out of bytes returns to its caller, as if it ended in return.
        /// </summary>
        public bool End()
        {
            // Several nested subroutines can run out together; each pass returns one level, so End
            // goes on until a caller still has bytes left or the top-level program is done.
            while (!ended && position >= program.Length && callers.Count > 0)
            {
                Return();
            }
            // Once EndChar has run, any bytes left in callers are not executed.
            return ended || position >= program.Length;
        }

        public byte ReadByte()
        {
            // There is no bounds check; End has to be called first, and reading past the end
            // throws.
            return program[position++];
        }

        public void PushInt(int value)
        {
            stack.Add(value);
        }

        public void Double(double d)
        {
            stack.Add(d);
        }

        private double PopValue()
        {
            // Popping an empty stack throws ArgumentOutOfRangeException from the list indexer.
            double value = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            return value;
        }

        /// <summary>
        /// b is the top element, so with the stack 5 3, Sub leaves 2 and Div leaves 5/3; dividing
        /// by zero gives an infinity or NaN, not an exception.
        /// </summary>
        public void Add() { double b = PopValue(); stack.Add(PopValue() + b); }

        public void Sub() { double b = PopValue(); stack.Add(PopValue() - b); }

        public void Mul() { double b = PopValue(); stack.Add(PopValue() * b); }

        public void Div() { double b = PopValue(); stack.Add(PopValue() / b); }

        public void Neg() { stack.Add(-PopValue()); }

        public void Abs() { stack.Add(Math.Abs(PopValue())); }

        public void Sqrt() { stack.Add(Math.Sqrt(PopValue())); }

        public void And() { double b = PopValue(); stack.Add(PopValue() != 0 && b != 0 ? 1 : 0); }

        public void Or() { double b = PopValue(); stack.Add(PopValue() != 0 || b != 0 ? 1 : 0); }

        public void Not() { stack.Add(PopValue() == 0 ? 1 : 0); }

        public void Eq() { stack.Add(PopValue() == PopValue() ? 1 : 0); }

        public void Pop() { PopValue(); }

        public void Dup() { stack.Add(stack[stack.Count - 1]); }

        public void Exch() { double b = PopValue(); double a = PopValue(); stack.Add(b); stack.Add(a); }

        /// <summary>
        /// A negative index copies the top element.
        /// </summary>
        public void Index()
        {
            // With the stack 10 20 30, an index of 1 copies 20 and an index of 0 copies 30.
            int i = Math.Max(0, (int)PopValue());
            stack.Add(stack[stack.Count - 1 - i]);
        }

        /// <summary>
        /// Rolls the top n elements by j positions toward the top.
        /// </summary>
        public void Roll()
        {
            int j = (int)PopValue();
            int n = (int)PopValue();
            if (n <= 0)
            {
                return;
            }
            // The element at k moves to (k + j) mod n, and the extra + n keeps a negative j in
            // range. With a b c, n = 3: j = 1 gives c a b and j = -1 gives b c a.
            int start = stack.Count - n;
            List<double> top = stack.GetRange(start, n);
            for (int k = 0; k < n; k++)
            {
                stack[start + (((k + j) % n) + n) % n] = top[k];
            }
        }

        /// <summary>
        /// The index is on top and the value is under it.
        /// </summary>
        public void Put() { int i = (int)PopValue(); transient[i] = PopValue(); }

        public void Get() { stack.Add(transient[(int)PopValue()]); }

        public void IfElse()
        {
            double v2 = PopValue();
            double v1 = PopValue();
            double s2 = PopValue();
            double s1 = PopValue();
            // With the operands s1 s2 v1 v2, s1 is pushed when v1 <= v2, otherwise s2.
            stack.Add(v1 <= v2 ? s1 : s2);
        }

        /// <summary>
        /// NextDouble is in [0, 1), so the result is in (0, 1] and never zero.
        /// </summary>
        public void Random() { stack.Add(1.0 - random.NextDouble()); }

        /// <summary>
        /// A reserved operator code: its operands are dropped.
        /// </summary>
        public void Unsupported() { stack.Clear(); }

        private void AddStems()
        {
            // Each stem takes two operands, and integer division drops an odd leftover, so 5
            // operands add 2 stems.
            stemCount += stack.Count / 2;
            stack.Clear();
        }

        public void HStem() { AddStems(); }

        public void VStem() { AddStems(); }

        public void HStemHm() { AddStems(); }

        public void VStemHm() { AddStems(); }

        /// <summary>
        /// Operands left before a mask are the stems of an implied vstem; the mask takes one bit
        /// per stem, rounded up to whole bytes.
        /// </summary>
        public void HintMask()
        {
            AddStems();
            // The mask bytes are skipped without being read: 9 stems skip (9 + 7) / 8 = 2 bytes.
            position += (stemCount + 7) / 8;
        }

        /// <summary>
        /// Counter masks are sized the same way as hint masks.
        /// </summary>
        public void CntrMask() { HintMask(); }

        /// <summary>
        /// Outlines are never drawn, so path operators only drop their operands.
        /// </summary>
        public void RMoveTo() { stack.Clear(); }

        public void HMoveTo() { stack.Clear(); }

        public void VMoveTo() { stack.Clear(); }

        public void RLineTo() { stack.Clear(); }

        public void HLineTo() { stack.Clear(); }

        public void VLineTo() { stack.Clear(); }

        public void RRCurveTo() { stack.Clear(); }

        public void RCurveLine() { stack.Clear(); }

        public void RLineCurve() { stack.Clear(); }

        public void VVCurveTo() { stack.Clear(); }

        public void HHCurveTo() { stack.Clear(); }

        public void VHCurveTo() { stack.Clear(); }

        public void HVCurveTo() { stack.Clear(); }

        public void HFlex() { stack.Clear(); }

        public void Flex() { stack.Clear(); }

        public void HFlex1() { stack.Clear(); }

        public void Flex1() { stack.Clear(); }

        public void CallSubr()
        {
            Call(localSubrs, usedLocalSubrs);
        }

        public void CallGSubr()
        {
            Call(globalSubrs, usedGlobalSubrs);
        }

        /// <summary>
        /// The operand is the subroutine number less the bias that the size of the INDEX sets.
        /// </summary>
        private void Call(CffIndex subrs, SortedSet<int> used)
        {
            int count = subrs.Count;
            // With 500 subroutines the bias is 107, so an operand of -107 calls subroutine 0; 2000
            // subroutines use 1131.
            int bias = count < 1240 ? 107 : count < 33900 ? 1131 : 32768;
            int index = (int)PopValue() + bias;
            used.Add(index);
            // position already points past the call operator, so Return resumes at the next byte.
            callers.Push(Tuple.Create(program, position));
            program = subrs.GetBytes(index);
            position = 0;
        }

        public void Return()
        {
            // Popping an empty caller stack, as happens for a return in the top-level program,
            // throws InvalidOperationException.
            Tuple<byte[], int> caller = callers.Pop();
            program = caller.Item1;
            position = caller.Item2;
        }

        public void EndChar()
        {
            stack.Clear();
            // Setting ended stops End from unwinding into callers, so the bytes that follow any
            // pending call are not run.
            ended = true;
        }

        private static Exception NotACharStringOperator()
        {
            return new NotSupportedException();
        }

        // Operators of PostScript calculator functions that glyph programs do not have.
        public void Copy() => throw NotACharStringOperator();
        public void Ceiling() => throw NotACharStringOperator();
        public void Floor() => throw NotACharStringOperator();
        public void Round() => throw NotACharStringOperator();
        public void Truncate() => throw NotACharStringOperator();
        public void Sin() => throw NotACharStringOperator();
        public void Cos() => throw NotACharStringOperator();
        public void Atan() => throw NotACharStringOperator();
        public void Exp() => throw NotACharStringOperator();
        public void Ln() => throw NotACharStringOperator();
        public void Log() => throw NotACharStringOperator();
        public void Mod() => throw NotACharStringOperator();
        public void Xor() => throw NotACharStringOperator();
        public void Bitshift() => throw NotACharStringOperator();
        public void Ne() => throw NotACharStringOperator();
        public void Ge() => throw NotACharStringOperator();
        public void Gt() => throw NotACharStringOperator();
        public void Le() => throw NotACharStringOperator();
        public void Lt() => throw NotACharStringOperator();
        public void IfTrue() => throw NotACharStringOperator();
        public void IfThen() => throw NotACharStringOperator();
        public void Cvi() => throw NotACharStringOperator();
        public void Cvr() => throw NotACharStringOperator();
        public void Begin() => throw NotACharStringOperator();
        public void Length() => throw NotACharStringOperator();
        public void Store() => throw NotACharStringOperator();
        public void Load() => throw NotACharStringOperator();
        public void Pad() => throw NotACharStringOperator();
        public void Sign() => throw NotACharStringOperator();
    }
}
