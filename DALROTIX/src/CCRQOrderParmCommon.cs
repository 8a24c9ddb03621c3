/*
 * Abstract base for order-related parameter sets that keeps weight, quantity, sort, grouping and
 * rate/quantity calculation settings as parmlets tied to the application node. The constructor
 * creates each parmlet against this object and registers it in holdParmlets, and it seeds defaults
 * only when the parameter set is new. Calculation types are parsed from the stored strings.
 * Rounding reads a short code string, a direction sign plus an optional digit, and falls back to
 * the saved rounding preference when that string cannot be parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DALROTIX.Quick;

namespace DALROTIX
{
	public abstract class CCRQOrderParmCommon : CCRQParmCommon {
		public ParmletQValue UnitWeight;
		public ParmletQValue ExtWeight;
		public ParmletQValue TotalWeight;
		public Parmlet Weight;
		public ParmletQValue Sort;
		public Parmlet NumericSort;
		public Parmlet DescendingSort;
		public Parmlet SortInGroup;
		public Parmlet Quantity;
		public ParmletQValue TotalQuantity;
		public ParmletValue QtyCalculation;
		public ParmletQValue QtyCalcStart;
		public ParmletQValue QtyCalcEnd;
		public ParmletValue RateCalculation;
		public ParmletQValue RateOriginal;
		public ParmletQValue RateCalculationField;
		public ParmletQValue RateHeightField;
		public ParmletQValue RateLengthField;
		public ParmletQValue RateWidthField;
		public ParmletQValue RateRoundingField;
		public ParmletValue RateConversionFactor;
		public ParmletValue RateRoundingPreference;
		public Parmlet GroupMaterialLabor;

		/// <summary>
		/// Implemented by each concrete order parameter class to report its object type.
		/// </summary>
		public abstract DALROTIX.Quick.enObjectType ListType();

		public CCRQOrderParmCommon(string appName, CCRQParmUser inParm, string helpFileName)
			: base(appName, inParm, helpFileName) {
			// Each parmlet is added to holdParmlets right after creation; one left out of that
			// list would not be handled with the others.
			Weight = new Parmlet("Weight",this,applicationNode);
			holdParmlets.Add(Weight);
			UnitWeight = new ParmletQValue("UnitWeight",this,applicationNode);
			holdParmlets.Add(UnitWeight);
			ExtWeight = new ParmletQValue("ExtWeight",this,applicationNode);
			holdParmlets.Add(ExtWeight);
			TotalWeight = new ParmletQValue("TotalWeight",this,applicationNode);
			holdParmlets.Add(TotalWeight);
			Quantity = new Parmlet("Quantity",this,applicationNode);
			holdParmlets.Add(Quantity);
			TotalQuantity = new ParmletQValue("TotalQuantity",this,applicationNode);
			holdParmlets.Add(TotalQuantity);
			Sort = new ParmletQValue("Sort",this,applicationNode);
			holdParmlets.Add(Sort);
			NumericSort = new Parmlet("NumericSort",this,applicationNode);
			holdParmlets.Add(NumericSort);
			DescendingSort = new Parmlet("DescendingSort",this,applicationNode);
			holdParmlets.Add(DescendingSort);
			SortInGroup = new Parmlet("SortInGroup",this,applicationNode);
			holdParmlets.Add(SortInGroup);
			QtyCalculation = new ParmletValue("QtyCalculationType", this, applicationNode);
			// Defaults are written only for a new parameter set, so values already stored are
			// kept.
			if (isNew) {
				QtyCalculation.Value = enCalculationType.Normal.ToString();
			}
			holdParmlets.Add(QtyCalculation);
			QtyCalcStart = new ParmletQValue("QtyCalcStart", this, applicationNode);
			holdParmlets.Add(QtyCalcStart);
			QtyCalcEnd = new ParmletQValue("QtyCalcEnd", this, applicationNode);
			holdParmlets.Add(QtyCalcEnd);
			GroupMaterialLabor = new Parmlet("GroupMaterialLabor", this, applicationNode);
			holdParmlets.Add(GroupMaterialLabor);
			RateCalculation = new ParmletValue("RateCalculationType", this, applicationNode);
			if (isNew) {
				RateCalculation.Value = enCalculationType.Normal.ToString();
			}
			holdParmlets.Add(RateCalculation);
			RateOriginal = new ParmletQValue("RateOriginal", this, applicationNode);
			holdParmlets.Add(RateOriginal);
			// This field is stored under the name "RateOriginalField", not under its own field
			// name.
			RateCalculationField = new ParmletQValue("RateOriginalField", this, applicationNode);
			holdParmlets.Add(RateCalculationField);
			RateHeightField = new ParmletQValue("RateHeightField", this, applicationNode);
			holdParmlets.Add(RateHeightField);
			RateLengthField = new ParmletQValue("RateLengthField", this, applicationNode);
			holdParmlets.Add(RateLengthField);
			RateWidthField = new ParmletQValue("RateWidthField", this, applicationNode);
			holdParmlets.Add(RateWidthField);
			RateRoundingField = new ParmletQValue("RateRoundingField", this, applicationNode);
			holdParmlets.Add(RateRoundingField);
			RateConversionFactor = new ParmletValue("RateConversionFactor", this, applicationNode);
			if (isNew) {
				// A factor of 1.0 leaves values unconverted until a user changes it.
				RateConversionFactor.Value = "1.0";
			}
			holdParmlets.Add(RateConversionFactor);
			RateRoundingPreference = new ParmletValue("RateRoundingPreference", this, applicationNode);
			if (isNew) {
				// The default "+" with no digit means Rounding takes the ceiling to whole units.
				RateRoundingPreference.Value = "+";
			}
			holdParmlets.Add(RateRoundingPreference);
		}
		public override string ClassName() {
			return "CCRQOrderParmCommon";
		}
		
		public static string SortItemID {
			get { return "Item ID"; }
		}
		public static string SortLineDescription {
			get { return "Line Description"; }
		}
		public static string SortQuantity {
			get { return "Quantity"; }
		}
		public static string SortServiceDate {
			get { return "Service Date"; }
		}
		/// <summary>
		/// Returns the four fixed sort labels first, then the item field names for the current
		/// session.
		/// </summary>
		public ArrayList SortFieldList() {
			ArrayList temp = new ArrayList();
			temp.Add(SortItemID);
			temp.Add(SortLineDescription);
			temp.Add(SortQuantity);
			temp.Add(SortServiceDate);
			temp.AddRange(QuickField.ListItemNames(localApp.CurrentSession));
			return temp;
		}
		public static enCalculationType transCalculationType(string input) {
			return Enum<enCalculationType>.Parse(input);
		}
		public enCalculationType RateCalculationType {
			get { return transCalculationType(RateCalculation.Value); }
		}
		public enCalculationType QtyCalculationType {
			get { return transCalculationType(QtyCalculation.Value); }
		}
		/// <summary>
		/// Example: "+2" with 1.234 scales to 123.4, takes the ceiling 124 and gives 1.24, while
		/// "-1" with 1.29 gives floor 12, so 1.2. If neither roundString nor the saved preference
		/// parses, the out values stay at "*" and 0, so the value is rounded to a whole number.
		/// </summary>
		public double Rounding(string roundString, double roundValue) {
			string roundUp;
			int precision;
			if (!parseRoundingDetail(roundString, out roundUp, out precision)) {
				parseRoundingDetail(RateRoundingPreference.ParmValue, out roundUp, out precision);
			}
			// "*" uses Math.Round, which by default rounds midpoints to the even neighbour, so 2.5
			// with precision 0 becomes 2.
			if (roundUp == "*") {
				return Math.Round(roundValue, precision);
			}
			// The scaling is done in decimal so that ceiling and floor act on the decimal value
			// and not on a binary approximation.
			decimal total = (decimal)roundValue * (decimal)Math.Pow(10, precision);
			if (roundUp == "+") {
				total = Math.Ceiling(total);
			} else {
				total = Math.Floor(total);
			}
			return (double)(total / (decimal)Math.Pow(10, precision));
		}
		static bool parseRoundingDetail(string rounding, out string roundUp, out int precision) {
			// These defaults are what the caller gets when the code fails to parse.
			roundUp = "*";
			precision = 0;
			try {
				rounding = DALROTIXConvert.NotEmpty(rounding);
				string up = rounding.Substring(0, 1);
				// Only "+" for ceiling, "-" for floor and "*" for nearest are accepted as the
				// first character.
				if (up != "+" && up != "-" && up != "*") {
					return false;
				}
				roundUp = up;
				// Check for precision
				if (rounding.Length > 1 && DALROTIXConvert.IsNumeric(rounding.Substring(1,1))) {
					// Only one digit is read, so precision is between 0 and 9, and "+12" yields
					// precision 1.
					precision = DALROTIXConvert.Int(rounding.Substring(1, 1));
				}
			}
			catch (Exception e) {
				DALROTIXInfo.CurrentLogger.logError(e.Message);
				return false;
			}
			// An exception is logged and returns false, so the caller falls back to the saved
			// preference.
			return true;
		}
	}
}
