using System;

namespace JalmeNia
{
	/// <summary>
	/// A conditioned block, for example
	/// <code>
	/// IF (Mask(Drive.SWID_B[0], "xxxxxxxxxxxxxx") == "93CAIxxxxxxxxx")
	/// {
	///   ...lines of the enclosing segment...
	/// ELSE
	///   {
	///   ...
	///   }
	/// }
	/// </code>
	/// Its lines are read by the base segment (the segment the IF stands in) into this block; a line
	/// "ELSE" opens the block that applies when the condition fails.
	/// </summary>
	public class PDBSegment_IF : PDBSegment
	{
		private PDBSegment baseSegment;
		private PDBSegment_IF elseSegment;
		private string firstExpression;
		private string operatorVar;
		private string secondExpression;

		public PDBSegment_IF(PDB enclosingPDB, PDBSegment parent)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "IF";
		}

		public void AssignBaseSegment(PDBSegment baseSegment)
		{
			this.baseSegment = baseSegment;
		}

		/// <summary>
		/// Splits "IF (first == second)" at the first "==" or "!=" outside quotes and brackets.
		/// </summary>
		public void ParseCondition(string line)
		{
			labelVar = line;
			string condition = line.Substring(2).Trim();
			if (condition.StartsWith("(") && condition.EndsWith(")"))
			{
				condition = condition.Substring(1, condition.Length - 2);
			}
			int depth = 0;
			bool quoted = false;
			for (int i = 0; i < condition.Length - 1; i++)
			{
				char c = condition[i];
				if (c == '"') quoted = !quoted;
				else if (!quoted && c == '(') depth++;
				else if (!quoted && c == ')') depth--;
				else if (!quoted && depth == 0 && (c == '=' || c == '!') && condition[i + 1] == '=')
				{
					firstExpression = condition.Substring(0, i).Trim();
					operatorVar = condition.Substring(i, 2);
					secondExpression = condition.Substring(i + 2).Trim();
					return;
				}
			}
			throw new ApplicationException("No condition '==' or '!=' found in '" + line + "'");
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			if (line.Equals("ELSE") && targetSegment == this && elseSegment == null)
			{
				elseSegment = new PDBSegment_IF(enclosingPDBVar, this);
				elseSegment.AssignBaseSegment(baseSegment);
				elseSegment.labelVar = "ELSE";
				elseSegment.firstExpression = firstExpression;
				elseSegment.operatorVar = operatorVar;
				elseSegment.secondExpression = secondExpression;
				elseSegment.ReadFrom(pdbLineScannerVar);
			}
			else
			{
				baseSegment.ReadSubLines(line, targetSegment);
			}
		}

		/// <summary>
		/// The ELSE block is no child segment, so its references are evaluated here.
		/// </summary>
		public override void EvaluateReferences()
		{
			base.EvaluateReferences();
			if (elseSegment != null)
			{
				elseSegment.EvaluateReferences();
			}
		}

		public PDBSegment_IF ElseSegment { get { return elseSegment; } }
		public string FirstExpression { get { return firstExpression; } }
		public string Operator { get { return operatorVar; } }
		public string SecondExpression { get { return secondExpression; } }
	}
}
