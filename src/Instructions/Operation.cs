using System.Collections.Generic;
using System.Linq;
using Tree.Core;

namespace Instructions
{
    /// <summary>
    /// An operator of a content stream together with its operands.
    /// </summary>
    internal class Operation
    {
        /// <summary>
        /// Holds whatever list SetOperands received, not a copy. Changes through AddOperand are
        /// therefore seen by any other holder of that list.
        /// </summary>
        private List<Tree.Core.TreeNode> operands;
        private string @operator;

        /// <summary>
        /// A no-arg constructor that creates an Operation.
        /// </summary>
        public Operation()
        {
            SetOperands(new List<Tree.Core.TreeNode>());
            // The operator starts as an empty string rather than null.
            SetMnemonic("");
        }

        /// <summary>
        /// A constructor that creates an Operation. The operator is
        /// initialized from the given string.
        /// </summary>
        /// <param name="op">the operator</param>
        public Operation(string op)
        {
            SetOperands(new List<Tree.Core.TreeNode>());
            SetMnemonic(op);
        }

        /// <summary>
        /// A constructor that creates an Operation. The operator is
        /// initialized from the given string and the operands are initialized
        /// from the given array.
        /// </summary>
        /// <param name="op">the operator</param>
        /// <param name="operands">the operands</param>
        public Operation(string op,
                         params TreeNode[] operands)
        {
            // The params array is copied into a new list, so later changes to the caller's array
            // do not affect this operation.
            SetOperands(new List<Tree.Core.TreeNode>(operands));
            SetMnemonic(op);
        }

        /// <summary>
        /// This method adds an operand to the list of operands for this
        /// operation.
        /// </summary>
        /// <param name="operand">the operand to be added</param>
        public void AddOperand(TreeNode operand)
        {
            // Mutates the live list that GetOperands returns.
            GetOperands().Add(operand);
        }

        /// <summary>
        /// Returns the list of operands for this operator. Which may be empty
        /// if none apply.
        /// </summary>
        /// <returns>the operands</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public List<TreeNode> GetOperands()
        {
            // Returns the stored list itself, so callers can modify the operands through it.
            return operands;
        }

        /// <summary>
        /// Sets the list of operands for this operator.
        /// </summary>
        /// <param name="operands">the operands</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetOperands(List<TreeNode> operands)
        {
            this.operands = operands;
        }

        /// <summary>
        /// Returns the @operator.
        /// </summary>
        /// <returns>the operator</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public string GetMnemonic()
        {
            return @operator;
        }

        /// <summary>
        /// Sets the operator.
        /// </summary>
        /// <param name="op">the operator</param>
        [System.Runtime.CompilerServices.SpecialName]
        public void SetMnemonic(string op)
        {
            @operator = op;
        }

        public override string ToString() {
            // Only the operator is shown; the operands are left out.
            return GetMnemonic();
        }
    }
}
