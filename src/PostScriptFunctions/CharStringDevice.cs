/*
 * Declares one method per operator of a stack-based interpreter, covering stack manipulation,
 * arithmetic, comparison, bitwise logic, conditionals, dictionary storage and glyph outline
 * operators. ReadByte and End expose the input bytes and whether the input has ended.
 */
namespace PostScriptFunctions
{
	internal interface CharStringDevice
	{
		byte ReadByte();

		bool End();

		void Dup();

		void Exch();

		void Pop();

		void Copy();

		void Roll();

		void Abs();

		void Ceiling();

		void Floor();

		void Round();

		void Truncate();

		void Sqrt();

		void Sin();

		void Cos();

		void Atan();

		void Exp();

		void Ln();

		void Log();

		void Mod();

		void Neg();

		void Sub();

		void Mul();

		/// <summary>
		/// PushInt and Double are the only members with parameters; every other operator method
		/// takes no arguments.
		/// </summary>
		void PushInt(int value);

		void Double(double d);

		void And();

		void Or();

		void Xor();

		void Not();

		void Bitshift();

		void Eq();

		void Ne();

		void Add();

		void Ge();

		void Div();

		void Gt();

		void Le();

		void Lt();

		void IfTrue();

		void IfElse();

		void IfThen();

		void Cvi();

		void Cvr();

		void Begin();

		void Length();

		void Put();

		void Index();

		void Get();

		void Store();

		void Load();

		void Pad();

		void Sign();

		/// <summary>
		/// The operators of glyph programs (Type 2 charstrings): hints, path construction and
		/// subroutine calls; Unsupported stands for a reserved operator code.
		/// </summary>
		void Random();

		void Unsupported();

		void HStem();

		void VStem();

		void HStemHm();

		void VStemHm();

		void HintMask();

		void CntrMask();

		void RMoveTo();

		void HMoveTo();

		void VMoveTo();

		void RLineTo();

		void HLineTo();

		void VLineTo();

		void RRCurveTo();

		void RCurveLine();

		void RLineCurve();

		void VVCurveTo();

		void HHCurveTo();

		void VHCurveTo();

		void HVCurveTo();

		void HFlex();

		void Flex();

		void HFlex1();

		void Flex1();

		/// <summary>
		/// CallSubr, CallGSubr and Return handle subroutine entry and exit, and EndChar closes a
		/// glyph.
		/// </summary>
		void CallSubr();

		void CallGSubr();

		void Return();

		void EndChar();
	}
}
