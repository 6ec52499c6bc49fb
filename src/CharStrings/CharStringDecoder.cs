/*
 * Decodes a charstring byte stream by table dispatch: Process reads one byte at a time from a
 * CharStringDevice and calls the handler stored at that byte's index in a 256-entry table. Byte 28
 * and bytes 32 to 255 encode numbers, and their handlers read any extra bytes, compute the value
 * and hand it to the device. The remaining bytes are operators forwarded to device methods. Byte
 * 12 is a prefix whose handler reads one more byte and dispatches through a second 256-entry
 * escape table. The decoder keeps no per-stream state, since the read position and the operand
 * values all live in the device.
 */
using System;
using PostScriptFunctions;
using static Runtime.StartupController;

namespace CharStrings
{
    /// <summary>
    /// The class exposes only the static Process entry point and the constructors, and all decoding
    /// goes through the two static tables.
    /// </summary>
    internal class CharStringDecoder
    {

        /// <summary>
        /// Each handler receives the byte that selected it, so number handlers such as SmallInt and
        /// PositiveInt can derive their value from it. Operator handlers ignore it.
        /// </summary>
        private delegate void CharStringOp(CharStringDevice device, byte b);

        /// <summary>
        /// Indexed directly by a byte, so its 256 entries cover every possible value and lookup can
        /// never go out of range.
        /// </summary>
        private static readonly CharStringOp[] Operators;
        /// <summary>
        /// Indexed by the byte that follows an escape (12) byte. Like Operators, every slot is
        /// filled.
        /// </summary>
        private static readonly CharStringOp[] EscapeOperators;

        /// <summary>
        /// Both constructors call Initialize before anything else, and this one then builds both
        /// tables exactly once before any decoding can run.
        /// </summary>
        static CharStringDecoder()
        {
            Initialize();


            // A single Unsupported delegate is shared by every slot in both tables that has no
            // dedicated handler, so an unassigned byte reaches device.Unsupported instead of a
            // null delegate.
            var Functions0To31 = new CharStringOp(Unsupported);
            Operators = new CharStringOp[256];

            Operators[0] = Functions0To31;
            Operators[1] = new CharStringOp(HStem);
            Operators[2] = Functions0To31;
            Operators[3] = new CharStringOp(VStem);
            Operators[4] = new CharStringOp(VMoveTo);
            Operators[5] = new CharStringOp(RLineTo);
            Operators[6] = new CharStringOp(HLineTo);
            Operators[7] = new CharStringOp(VLineTo);
            Operators[8] = new CharStringOp(RRCurveTo);
            Operators[9] = Functions0To31;
            Operators[10] = new CharStringOp(CallSubr);
            Operators[11] = new CharStringOp(Return);
            Operators[12] = new CharStringOp(Escape);
            Operators[13] = Functions0To31;
            Operators[14] = new CharStringOp(EndChar);
            Operators[15] = Functions0To31;
            Operators[16] = Functions0To31;
            Operators[17] = Functions0To31;
            Operators[18] = new CharStringOp(HStemHm);
            Operators[19] = new CharStringOp(HintMask);
            Operators[20] = new CharStringOp(CntrMask);
            Operators[21] = new CharStringOp(RMoveTo);
            Operators[22] = new CharStringOp(HMoveTo);
            Operators[23] = new CharStringOp(VStemHm);
            Operators[24] = new CharStringOp(RCurveLine);
            Operators[25] = new CharStringOp(RLineCurve);
            Operators[26] = new CharStringOp(VVCurveTo);
            Operators[27] = new CharStringOp(HHCurveTo);
            Operators[28] = new CharStringOp(ShortInt);
            Operators[29] = new CharStringOp(CallGSubr);
            Operators[30] = new CharStringOp(VHCurveTo);
            Operators[31] = new CharStringOp(HVCurveTo);

            // Every byte from 32 to 246 is a complete one-byte number, so one shared SmallInt
            // delegate serves all 215 slots.
            var Functions32To246 = new CharStringOp(SmallInt);
            for (int i = 32; i <= 246; i++)
            {
                Operators[i] = Functions32To246;
            }

            // Bytes 247 to 250 each start a two-byte positive number, and the next byte is read
            // inside the handler.
            var Functions247To250 = new CharStringOp(PositiveInt);
            for (int i = 247; i <= 250; i++)
            {
                Operators[i] = Functions247To250;
            }

            // Bytes 251 to 254 are the negative counterparts of 247 to 250 and also consume one
            // following byte.
            var Functions251To254 = new CharStringOp(NegativeInt);
            for (int i = 251; i <= 254; i++)
            {
                Operators[i] = Functions251To254;
            }

            // Byte 255 starts a five-byte value: the marker plus four data bytes read by Fixed.
            Operators[255] = new CharStringOp(Fixed);
            EscapeOperators = new CharStringOp[256];

            EscapeOperators[0] = Functions0To31;
            EscapeOperators[1] = Functions0To31;
            EscapeOperators[2] = Functions0To31;
            EscapeOperators[3] = new CharStringOp(And);
            EscapeOperators[4] = new CharStringOp(Or);
            EscapeOperators[5] = new CharStringOp(Not);
            EscapeOperators[6] = Functions0To31;
            EscapeOperators[7] = Functions0To31;
            EscapeOperators[8] = Functions0To31;
            EscapeOperators[9] = new CharStringOp(Abs);
            EscapeOperators[10] = new CharStringOp(Add);
            EscapeOperators[11] = new CharStringOp(Sub);
            EscapeOperators[12] = new CharStringOp(Div);
            EscapeOperators[13] = Functions0To31;
            EscapeOperators[14] = new CharStringOp(Neg);
            EscapeOperators[15] = new CharStringOp(Eq);
            EscapeOperators[16] = Functions0To31;
            EscapeOperators[17] = Functions0To31;
            EscapeOperators[18] = new CharStringOp(Drop);
            EscapeOperators[19] = Functions0To31;
            EscapeOperators[20] = new CharStringOp(Put);
            EscapeOperators[21] = new CharStringOp(Get);
            EscapeOperators[22] = new CharStringOp(IfElse);
            EscapeOperators[23] = new CharStringOp(Random);
            EscapeOperators[24] = new CharStringOp(Mul);
            EscapeOperators[25] = Functions0To31;
            EscapeOperators[26] = new CharStringOp(Sqrt);
            EscapeOperators[27] = new CharStringOp(Dup);
            EscapeOperators[28] = new CharStringOp(Exch);
            EscapeOperators[29] = new CharStringOp(Index);
            EscapeOperators[30] = new CharStringOp(Roll);
            EscapeOperators[31] = Functions0To31;
            EscapeOperators[32] = Functions0To31;
            EscapeOperators[33] = Functions0To31;
            EscapeOperators[34] = new CharStringOp(HFlex);
            EscapeOperators[35] = new CharStringOp(Flex);
            EscapeOperators[36] = new CharStringOp(HFlex1);
            EscapeOperators[37] = new CharStringOp(Flex1);
            // Escape codes 38 and above have no handlers and all route to Unsupported, which keeps
            // the table fully populated.
            for (int i = 38; i <= 255; i++)
            {
                EscapeOperators[i] = Functions0To31;
            }
        }

        /// <summary>
        /// The instance holds no fields, so constructing one only repeats the Initialize call made
        /// by the static constructor.
        /// </summary>
        public CharStringDecoder()
        {
            Initialize();
        }

        /// <summary>
        /// Runs until the device reports its end. Handlers that need operand bytes read them from
        /// the same device, so when a handler returns, the loop resumes at the next unread
        /// instruction byte.
        /// </summary>
        public static void Process(CharStringDevice device)
        {
            while (!device.End())
            {
                byte b = device.ReadByte();
                // Any byte value is a valid index here because both tables were filled for all 256
                // slots.
                Operators[b].Invoke(device, b);
            }
        }


        private static void Unsupported(CharStringDevice device, byte b)
        {
            device.Unsupported();
        }

        private static void HStem(CharStringDevice device, byte b)
        {
            device.HStem();
        }

        private static void VStem(CharStringDevice device, byte b)
        {
            device.VStem();
        }

        private static void VMoveTo(CharStringDevice device, byte b)
        {
            device.VMoveTo();
        }

        private static void RLineTo(CharStringDevice device, byte b)
        {
            device.RLineTo();
        }

        private static void HLineTo(CharStringDevice device, byte b)
        {
            device.HLineTo();
        }

        private static void VLineTo(CharStringDevice device, byte b)
        {
            device.VLineTo();
        }

        private static void RRCurveTo(CharStringDevice device, byte b)
        {
            device.RRCurveTo();
        }

        /// <summary>
        /// Subroutine calls are handled entirely by the device. This loop neither recurses nor
        /// tracks nesting, so any switch of the byte source is the device's responsibility.
        /// </summary>
        private static void CallSubr(CharStringDevice device, byte b)
        {
            device.CallSubr();
        }

        private static void Return(CharStringDevice device, byte b)
        {
            device.Return();
        }

        /// <summary>
        /// The escape byte itself carries no meaning beyond selecting the second table, so b is
        /// ignored and the next byte c picks the handler.
        /// </summary>
        private static void Escape(CharStringDevice device, byte b)
        {
            byte c = device.ReadByte();
            // The escape code c is passed on as the handler's byte argument, just as the plain
            // byte b is for Operators.
            EscapeOperators[c].Invoke(device, c);
        }

        private static void EndChar(CharStringDevice device, byte b)
        {
            device.EndChar();
        }

        private static void HStemHm(CharStringDevice device, byte b)
        {
            device.HStemHm();
        }

        private static void HintMask(CharStringDevice device, byte b)
        {
            device.HintMask();
        }

        private static void CntrMask(CharStringDevice device, byte b)
        {
            device.CntrMask();
        }

        private static void RMoveTo(CharStringDevice device, byte b)
        {
            device.RMoveTo();
        }

        private static void HMoveTo(CharStringDevice device, byte b)
        {
            device.HMoveTo();
        }

        private static void VStemHm(CharStringDevice device, byte b)
        {
            device.VStemHm();
        }

        private static void RCurveLine(CharStringDevice device, byte b)
        {
            device.RCurveLine();
        }

        private static void RLineCurve(CharStringDevice device, byte b)
        {
            device.RLineCurve();
        }

        private static void VVCurveTo(CharStringDevice device, byte b)
        {
            device.VVCurveTo();
        }

        private static void HHCurveTo(CharStringDevice device, byte b)
        {
            device.HHCurveTo();
        }

        /// <summary>
        /// Reads the two bytes after the 28 marker, high byte first.
        /// </summary>
        private static void ShortInt(CharStringDevice device, byte b)
        {
            byte c = device.ReadByte();
            byte d = device.ReadByte();
            // The two bytes form a signed 16-bit value, so the result lies in -32768 to 32767.
            int number = unchecked((short)((c << 8) | d));
            // For example, c = 0xFF and d = 0xFE give 0xFFFE, which as a short is -2, while c =
            // 0x01 and d = 0x00 give 256.
            device.PushInt(number);
        }

        private static void CallGSubr(CharStringDevice device, byte b)
        {
            device.CallGSubr();
        }

        private static void VHCurveTo(CharStringDevice device, byte b)
        {
            device.VHCurveTo();
        }

        private static void HVCurveTo(CharStringDevice device, byte b)
        {
            device.HVCurveTo();
        }

        /// <summary>
        /// The value comes from the selector byte alone, with no further reads.
        /// </summary>
        private static void SmallInt(CharStringDevice device, byte b)
        {
            // This maps the range 32 to 246 onto -107 to 107. For example, b = 32 gives -107, b =
            // 139 gives 0 and b = 246 gives 107.
            int number = b - 139;
            device.PushInt(number);
        }

        private static void PositiveInt(CharStringDevice device, byte b)
        {
            byte c = device.ReadByte();
            // The selector byte supplies the high part and c the low part, offset by 108 so the
            // range starts where SmallInt ends. For example, b = 247 and c = 0 give 108, and b =
            // 250 and c = 255 give 3*256 + 255 + 108 = 1131.
            int number = (b - 247) * 256 + c + 108;
            device.PushInt(number);
        }

        private static void NegativeInt(CharStringDevice device, byte b)
        {
            byte c = device.ReadByte();
            // This mirrors PositiveInt with the sign flipped. For example, b = 251 and c = 0 give
            // -108, and b = 254 and c = 255 give -768 - 255 - 108 = -1131.
            int number = -(b - 251) * 256 - c - 108;
            device.PushInt(number);
        }

        /// <summary>
        /// The four bytes are read high to low and combined big-endian into one 32-bit word.
        /// </summary>
        private static void Fixed(CharStringDevice device, byte b)
        {
            uint b1 = (uint)device.ReadByte() << 24;
            uint b2 = (uint)device.ReadByte() << 16;
            uint b3 = (uint)device.ReadByte() << 8;
            uint b4 = device.ReadByte();
            // The cast to int reinterprets the 32 bits as signed, and dividing by 65536 treats the
            // low 16 bits as a fraction. For example, bytes 00 01 80 00 give 98304 / 65536 = 1.5,
            // and FF FF 00 00 give -65536 / 65536 = -1.0.
            double d = (int)(b1 | b2 | b3 | b4) / 65536d;
            // Unlike the integer encodings, which call PushInt, this value goes to the device
            // through Double.
            device.Double(d);
        }

        /// <summary>
        /// Escape-table handlers from here down read no bytes of their own. They forward to the
        /// device, which supplies and consumes any operands.
        /// </summary>
        private static void And(CharStringDevice device, byte b)
        {
            device.And();
        }

        private static void Or(CharStringDevice device, byte b)
        {
            device.Or();
        }

        private static void Not(CharStringDevice device, byte b)
        {
            device.Not();
        }

        private static void Abs(CharStringDevice device, byte b)
        {
            device.Abs();
        }

        private static void Add(CharStringDevice device, byte b)
        {
            device.Add();
        }

        private static void Sub(CharStringDevice device, byte b)
        {
            device.Sub();
        }
        private static void Div(CharStringDevice device, byte b)
        {
            device.Div();
        }

        private static void Neg(CharStringDevice device, byte b)
        {
            device.Neg();
        }

        private static void Eq(CharStringDevice device, byte b)
        {
            device.Eq();
        }

        /// <summary>
        /// The escape operator named Drop is forwarded to the device's Pop method.
        /// </summary>
        private static void Drop(CharStringDevice device, byte b)
        {
            device.Pop();
        }

        private static void Put(CharStringDevice device, byte b)
        {
            device.Put();
        }

        private static void Get(CharStringDevice device, byte b)
        {
            device.Get();
        }

        /// <summary>
        /// The choice between branches is made inside the device, and this handler only triggers
        /// it.
        /// </summary>
        private static void IfElse(CharStringDevice device, byte b)
        {
            device.IfElse();
        }

        private static void Random(CharStringDevice device, byte b)
        {
            device.Random();
        }

        private static void Mul(CharStringDevice device, byte b)
        {
            device.Mul();
        }

        private static void Sqrt(CharStringDevice device, byte b)
        {
            device.Sqrt();
        }

        private static void Dup(CharStringDevice device, byte b)
        {
            device.Dup();
        }

        private static void Exch(CharStringDevice device, byte b)
        {
            device.Exch();
        }

        private static void Index(CharStringDevice device, byte b)
        {
            device.Index();
        }

        private static void Roll(CharStringDevice device, byte b)
        {
            device.Roll();
        }

        /// <summary>
        /// The four flex variants are the last escape codes with handlers, at 34 to 37. Everything
        /// above them is Unsupported.
        /// </summary>
        private static void HFlex(CharStringDevice device, byte b)
        {
            device.HFlex();
        }

        private static void Flex(CharStringDevice device, byte b)
        {
            device.Flex();
        }

        private static void HFlex1(CharStringDevice device, byte b)
        {
            device.HFlex1();
        }

        /// <summary>
        /// Code 37, the highest escape code mapped to a dedicated handler.
        /// </summary>
        private static void Flex1(CharStringDevice device, byte b)
        {
            device.Flex1();
        }
    }
}
