/*
 * Finds help for the current session. getHelpFile builds a help page path from the root
 * application path, the application type and the internal or external flag, then inserts the
 * user's language code before ".htm". getHelpContentByHelpModule loads HelpVo.xml and picks a
 * function key from several session fields. It then asks the loaded help data for the content of
 * the given module under that key.
 */
using System.IO;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

using Utility.Standard;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;


namespace Utility.Core.Util
{
	/// <summary>
	/// Hold methods regarding help file.
	/// THIS CLASS SHOULD NOT DEPEND ON ANYTHING SPECIFIC TO WEB CONTEXT
	/// </summary>
	public class HelpUtil
	{

		/// <summary>
		/// A null context, or one with a null ApplicationType, falls back to the internal
		/// enterprise page. An unrecognised type leaves the path empty, so the language step is
		/// skipped and "" is returned.
		/// </summary>
		public static string getHelpFile(WebSessionContext context)
		{
			string helpFile = "";
			if(context != null && context.ApplicationType != null)
			{
				if(context.ApplicationType.Equals("IRP"))
				{
					helpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_IRP : Constants.Urls.HELP_FILE_EXTERNAL_IRP);
				}
				else if( context.ApplicationType.Equals("ENT") || context.ApplicationType == string.Empty || context.ApplicationType == null)
				{
					helpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_ENTERPRISE : Constants.Urls.HELP_FILE_EXTERNAL_ENTERPRISE);
				}
				else if(context.ApplicationType.Equals("O/O"))
				{
          helpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_PRMT : Constants.Urls.HELP_FILE_EXTERNAL_PRMT);
				}
				else if(context.ApplicationType.Equals("IFTA"))
				{
					helpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_IFTA : Constants.Urls.HELP_FILE_EXTERNAL_IFTA);
				}
				else if(context.ApplicationType.Equals("FTAX"))
				{
					helpFile = Constants.GiveRootAppPath() + (context.IsInternal ? Constants.Urls.HELP_FILE_FTAX : Constants.Urls.HELP_FILE_EXTERNAL_FTAX);
				}
				
			}
			else
			{
        helpFile = Constants.GiveRootAppPath() + Constants.Urls.HELP_FILE_ENTERPRISE;
			}
			//add label only based on env pref code for US English

			if (context != null && StringUtil.isNotEmpty(context.UserLanguagePref) && !StringUtil.equalsIgnoreCase(context.UserLanguagePref,"E") && helpFile.EndsWith(".htm") )
			{
				// Cuts off the 4-character ".htm" and appends the language code, so "help.htm"
				// with language "S" becomes "help_S.htm"; "E" in any case keeps the base page.
				helpFile = helpFile.Substring(0, helpFile.Length-4) + "_" +  context.UserLanguagePref + ".htm";
				
			}
          
            return helpFile;
		}

        /// <summary>
        /// Gets the help content by help module.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="moduleName">Name of the module.</param>
        /// <returns></returns>
        public static List<string> getHelpContentByHelpModule(WebSessionContext context, string moduleName)
		{
			List<string> helpContents = new List<string>();

			//Read the help file.
			using TextReader tr = new System.IO.StreamReader(Constants.AppUtil.getPhysicalPath("~/Xml/HelpVo.xml"));
			HelpVo helpVo = SerializationUtil.DeSerializeObject<HelpVo>(tr.ReadToEnd(), new HelpVo());
			// Copies the session's internal flag onto the loaded help data before any lookup.
			helpVo.IsInternal = context.IsInternal;
			tr.Close();
				
			// IrpFunction is the default lookup key; the branches below may override it.
			string moduleFunction = context.IrpFunction;

			// Actuate link for IRP/Enterprise
			if ("PaymentCollection" == context.Action)
			{
				moduleFunction = context.Action;
				// Clears Action on the shared session context, so any later reader of
				// context.Action sees an empty string.
				context.Action = "";
			}

			// A blank ApplicationType is treated as "ENT", so the enterprise branch below still
			// applies.
			var applicationType = StringUtil.isBlank(context.ApplicationType) ? "ENT" : context.ApplicationType;

			if (applicationType.Equals("IRP"))
			{
				// added to link correct actuate page if Trailer/Intrastate Fleet
				if (context.IsTrailerFleet || context.IsIntrastateFleet)
				{
					// IRP Fleet Types
					if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AAC", "AFL", "AVE"))
					{
						// Trailer and intrastate fleets running AAC, AFL or AVE get the restricted
						// fleet-type suffix added to the function key.
						moduleFunction = context.IrpFunction + Constants.CMV_FLEET_TYPES.RESTRICTED;
					}
				}
			}


			// adding Open Business Actuate Link
			if (applicationType.Equals("ENT"))
			{
				if ((context.IrpFunction == "UPDATE_BUSINESS_DAY"))
				{
					if (StringUtil.equalsIgnoreCaseOr(context.SupplementDescHeader, "Manage Office"))
					{
						// The "Manage Office" header (any case) turns an UPDATE_BUSINESS_DAY
						// request into the OPEN_BUSINESS_DAY key.
						moduleFunction = "OPEN_BUSINESS_DAY";
					}
				}

			}

			//eod for differentiation
			if ((applicationType.Equals("IRP")) && (context.OperationLevel == Constants.ErrorCorrectionModule.Mileage && context.IrpFunction == "EOD"))
			{
				moduleFunction = "EOD";				
			}
			else if ((applicationType.Equals("IRP")) && (context.OperationLevel == Constants.ErrorCorrectionModule.Vehicle && context.IrpFunction == "EOD"))
			{
				// IRP end-of-day at vehicle level uses its own key "EODV", while mileage level
				// keeps "EOD".
				moduleFunction = "EODV";
			}

		    // changes for getting permit application type
		    if (StringUtil.equalsIgnoreCaseOr(applicationType, "PRMT", "O/O"))
		    {
		        if (moduleFunction == "APR" )
		        { 
                    // Permit requests with function APR are looked up by permit code instead of by
                    // function.
                    helpContents = helpVo.getContent(moduleName, context.PermitCd, context.UserLanguagePref);
                }
		        else
		        {
                    helpContents = helpVo.getContent(moduleName, moduleFunction, context.UserLanguagePref); 	                  
                }
			}
			else
			{
				helpContents = helpVo.getContent(moduleName, moduleFunction, context.UserLanguagePref);
            }

			return helpContents;
		}
	}
}
