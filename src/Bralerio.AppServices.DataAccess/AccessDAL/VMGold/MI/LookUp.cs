/*
 * Serves MI lookups by creating a new LookUpItem for each call, handing it the DataLib held here,
 * and returning the DataTable that item produces.
 */
using System.Data;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MI;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MI;

namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI
{
    /// <summary>
    /// Service Implementation of LookUp
    /// </summary>
    public class LookUp : ILookUpDAL
    {
        /// <summary>
        /// Stays null until DataLibrary is assigned; each lookup passes this reference to its
        /// LookUpItem, so it should be set before any lookup runs.
        /// </summary>
        private DataLib dataLibrary = null;

        public LookUp()
        { 
        
        } 


        public DataLib DataLibrary
        {
            get { return dataLibrary; }
            set { dataLibrary = value; }
        }
          
     
        public DataTable LookUpData(MILookUpType lookUpType, Bralerio.Shared.DBParameters parameters)
        {
            LookUpItem oper = new LookUpItem();
            oper.DataLibrary = dataLibrary;           
            return oper.LookUpData(lookUpType, parameters);
        }


        #region ILookUpDAL Members


        /// <summary>
        /// Explicit interface version, callable only through an ILookUpDAL reference; it runs the
        /// same LookUpItem call with null parameters.
        /// </summary>
        DataTable Bralerio.AppServices.DataAccess.IDAL.VMGold.MI.ILookUpDAL.LookUpData(MILookUpType lookUpType)
        {
            LookUpItem oper = new LookUpItem();
            oper.DataLibrary = dataLibrary;
            return oper.LookUpData(lookUpType, null);
        }

        #endregion

        public DataSet LookUpPageData(MILookUpType lookUpType, Bralerio.Shared.DBParameters parameters)
        {
            return null;
        }
    }
}
