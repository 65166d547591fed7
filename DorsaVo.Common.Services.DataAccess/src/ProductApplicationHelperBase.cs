using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Security;


namespace DorsaVo.Common.Services
{
    /// <summary>
    /// Base for per-product startup; subclasses supply the product and bind their own services in
    /// InitializeCreationFactory.
    /// </summary>
    public abstract class ProductApplicationHelperBase
    {
        public abstract Product Product { get; }

        protected ProductApplicationHelperBase()
        {
            UseGlobalExceptionHandler = true;
        }

        protected System.Type EmployeeType { get; set; }

        public void Initialize()
        {
            Initialize(null);
        }

        public bool UseGlobalExceptionHandler { get; set; }


        public void Initialize(IInitializeData initializeData)
        {
            Initialize(null, initializeData);
        }

        /// <summary>
        /// Order matters: converters first, then data access, then the factory, then the caller's
        /// extra setup, which can rely on all three being ready. A null employeeType leaves
        /// SetCurrentUser doing nothing.
        /// </summary>
        public virtual void Initialize(System.Type employeeType, IInitializeData initializeData)
        {
            EmployeeType = employeeType;

            TypeConverters.RegisterStandardConverters();

            // need to register the custom type converters here since loading from the Xpo loads config variables, which can convert a custom type
            TypeConverters.RegisterTypeConverter<CustomerNumber, CustomerNumberTypeConverter>();

            // Runs after the custom converter registration above, because bootstrapping loads
            // config variables that may hold a CustomerNumber.
            DataAccess.BootStrap();

            InitializeCreationFactory();

            if (initializeData != null)
            {
                initializeData.Initialize();
            }
        }

        /// <summary>
        /// Set the correct "Current User" in this method.  This method uses the current application user's login to find the matching employee and sets it as the current user, which will automatically set the security level as well.
        /// </summary>
        public virtual void SetCurrentUser()
        {
            if (EmployeeType != null) SetCurrentUser(EmployeeType);
        }

        /// <summary>
        /// Throws InvalidOperationException if the type is not registered with the store or no
        /// employee has a Login equal to the stored application user; a null type returns quietly.
        /// </summary>
        public static void SetCurrentUser(System.Type targetEmployeeType)
        {
            if (targetEmployeeType == null) return;

            using (var session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer))
            {
                Type employeeType = DataAccess.Singleton.PersistenceLayer().FindType(targetEmployeeType);

                if (employeeType == null) throw new InvalidOperationException("Employee table is not registered with the data store");
                    
                var state = CreationFactory.Factory.GetInterfacedInstance<IState>();

                var currentUserString = state.GetState<string>(CommonStateNames.CurrentUserLoginName);

                // Matches the "LoginName" property exactly against the login saved in application state
                // under CommonStateNames.CurrentUserLoginName.
                var criteria = new BinaryOperator("LoginName", currentUserString);
                var employee = (IEmployee)session.FindObject(employeeType, criteria);

                if (employee == null) throw new InvalidOperationException(string.Format("Employee {0} is not a valid user", currentUserString));

                // set the global current user
                employee.SetCurrentUserFromEmployee();
            }
        }

        protected abstract void InitializeCreationFactory();


        /// <summary>
        /// returns the path to the help file or blank
        /// </summary>
        /// <param name="helpFileName"></param>
        /// <returns></returns>
        protected string GetHelpPathAndFileName(string helpFileName)
        {
            string returnPath = string.Empty;

            List<string> pathlist = PathsToCheckForHelpFiles();

            foreach (var item in pathlist)
            {
                string testPathandFile = Path.Combine(item, helpFileName);
                if (File.Exists(testPathandFile)) returnPath = testPathandFile;
            }

            return returnPath;


        }

        /// <summary>
        /// Order is lowest to highest priority, since GetHelpPathAndFileName keeps the last match.
        /// </summary>
        protected virtual List<string> PathsToCheckForHelpFiles()
        {

            IProductInformation prodInfo = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();

            // Uses the entry assembly's folder, so this needs a managed entry assembly to be
            // present.
            string path1 = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            List<string> retList = new List<string>()
            {
                path1,
                Path.Combine(path1,"help"),
                Path.Combine(prodInfo.Path(Environment.SpecialFolder.ProgramFiles),"help"),
                Path.Combine(prodInfo.Path(OperatingSystemHelper.Get64BitOSProgramFilesPath()),"help")
            };
            return retList;

        }
    }
}
