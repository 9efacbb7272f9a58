/*
 * Revit external command that launches the timber framing program. It builds a REX context,
 * presets it from the Revit command data, loads the dedicated engine, then creates and shows the
 * application and maps the REX result onto a Revit result.
 */
using System;
using Autodesk.REX.Framework;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace REX.ATimberFraming
{
    [Transaction(TransactionMode.Automatic)]
    [Regeneration(RegenerationOption.Manual)]
    public class DirectRevitAccess : IExternalCommand
    {
        #region REX members

        /// <summary>
        /// Created anew on each Execute call; Create must succeed before Show is called.
        /// </summary>
        private Application FApplication;

        #endregion

        #region Constructor

        public DirectRevitAccess()
        { }

        #endregion

        #region IExternalCommand Implementation (API Functions)

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                FApplication = new Application();

                REXContext context = new REXContext();
                REX.Common.REXDirectRevitAccess revitAccess = new REX.Common.REXDirectRevitAccess();

                context.Control.Mode = REXMode.XtraProgram;
                context.Control.ControlMode = REXControlMode.Revit;

                // Presetting from Revit
                revitAccess.PresetContext(ref commandData, ref message, ref elements, ref context);
                // Cleared after presetting, so anything PresetContext put into Parent is dropped.
                context.Control.Parent = null;
                
                // Engine selection and startup
                REXEnvironment engine = new REXEnvironment(REX.Common.REXConst.ENG_DedicatedVersionName);
                // Short-circuit: Create runs only if the engine loaded, and Show only if both
                // returned true.
                if (engine.LoadEngine(ref context) && FApplication.Create(ref context))
                    FApplication.Show();

                // A user cancel counts as success to Revit. Failed maps to Failed, and any other
                // result maps to Cancelled.
                if (context.Extension.Result == REXResultType.Succeeded || context.Extension.Result == REXResultType.CancelByUser)
                    return Result.Succeeded;
                if (context.Extension.Result == REXResultType.Failed)
                    return Result.Failed;

                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                // Any exception is reported to Revit through message instead of propagating.
                message = ex.Message;
                return Result.Failed;
            }
        }

        #endregion
    }
}
