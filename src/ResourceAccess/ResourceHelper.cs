/*
 * Keeps one process-wide resource manager for the assembly returned by GetAssembly, created on the
 * first LoadManager call. Every later call returns that cached manager, whatever language or model
 * name it passes, so the first caller's language wins. If the manager fails to load in the
 * requested language, it is reloaded with language 1, the same value GetDefaultManager asks for.
 * SetAssembly only affects a manager not yet created.
 */
using System.Runtime.InteropServices;

namespace ResourceAccess
{
	[ComVisible( false )]
	internal class ResourceHelper
	{
		//-----------------------------------------------
		#region Fields
		//-----------------------------------------------
		private static Autodesk.Common.AResourcesControl.Manager m_Manager;
		private static System.Reflection.Assembly appAssembly_;
		//-----------------------------------------------
		#endregion
	
		//-----------------------------------------------
		#region Public
		//-----------------------------------------------
		public static Autodesk.Common.AResourcesControl.Manager GetDefaultManager() //Default language
		{
            return LoadManager("res", 1L);
		}		
		public static Autodesk.Common.AResourcesControl.Manager GetManager( long in_language )
		{
			return LoadManager( "res", in_language);
		}

        public static Autodesk.Common.AResourcesControl.Manager LoadManager(string modelName, long in_language)
        {
            if (object.ReferenceEquals(m_Manager, null))
            {
                //---------------------------------
                m_Manager = new Autodesk.Common.AResourcesControl.Manager(GetAssembly(), in_language, modelName);
                //---------------------------------
                if (m_Manager.Loaded() == false)
                {
                    m_Manager.Language = 1L;
                    m_Manager.Load();
                }
            }
            return m_Manager;
        }

        public static System.Reflection.Assembly GetAssembly()
		{
			// Falls back to the assembly running this code when SetAssembly has not been called or
			// was passed null.
			return appAssembly_ == null ? System.Reflection.Assembly.GetExecutingAssembly() : appAssembly_;
		}

        public static void SetAssembly( System.Reflection.Assembly assembly )
		{
			appAssembly_ = assembly;
		}
		//-----------------------------------------------
		#endregion
    }
}
