/*
 * Builds and runs lookup queries for a given lookup type. LookUpData switches on the MILookUpType
 * and either assembles an SQL string in a StringBuilder or picks a stored procedure name. It then
 * sends the result through one of two private executors. GetLookUpQueryBased runs the assembled
 * text. GetLookUpSPBased turns the DBParameters into a positional EXECUTE argument list. Both go
 * through the DataLib held in DataLibrary, which must be set before any lookup. Many list queries
 * return a leading Select column (0, or -1 for entries already saved for a user) beside LookUpID
 * and LookupDescription, and for a fixed set of types LookUpData rebuilds the table afterwards so
 * that Select is Boolean.
 */
using System;
using System.Data;


using Bralerio.AppServices.DataAccess.IDAL.VMGold.MI;
using Bralerio.AppServices.DataAccess.IDAL.VMGold.MI.CommonLib;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold.MI.Common;
using Bralerio.Shared.VMGold.MI;
using Bralerio.Shared;
using System.Text;
using System.Data.OleDb;

namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI
{
	/// <summary>
	/// Holds no state apart from the data library, because each LookUpData call builds its own
	/// query text. One instance can therefore serve many lookups once DataLibrary is assigned.
	/// </summary>
	public class LookUpItem 
	{
		#region "Variables"

		/// <summary>
		/// Data-access helper that both executors call. It stays null until the DataLibrary setter
		/// runs, so a lookup made before that fails inside the executor's try block and comes back
		/// as the wrapped application exception.
		/// </summary>
		private DataLib dataLibrary = null;
		ICommonLibDAL Commonlib = null;

		#endregion

		#region "Properties"

        /// <summary>
        /// Assign this before calling LookUpData; the setter is the only place dataLibrary gets a
        /// value.
        /// </summary>
        public DataLib DataLibrary
        {
            get { return dataLibrary; }
            set { dataLibrary = value; }
        }

		#endregion

		/// <summary>
		/// Contructor
		/// </summary>
		public LookUpItem()
		{
			
		}
	
		   #region Master Lookup
 
            /// <summary>
            /// Returns the lookup table for lookUpType. The first switch either fills
            /// queryParameters for text queries or sets commandType to StoredProcedure with
            /// commandText as the procedure name. The matching executor then runs it, and a second
            /// switch retypes the Select column for some types. parameters may be null only in
            /// cases that test for null; the other cases read named or positional items directly
            /// and throw when those are missing.
            /// </summary>
            internal DataTable LookUpData(MILookUpType lookUpType, DBParameters parameters)
            {
         
                DataTable returnData = null;
                string commandText = "";
			
                // Holds the SQL text for text-based cases; stored-procedure cases leave it empty
                // and use commandText instead.
                StringBuilder queryParameters=new StringBuilder() ;
                // Starts as Text, so a case only changes it when it routes to a stored procedure.
                DBCommandType commandType=DBCommandType.Text;

                switch(lookUpType)
                {
					#region Custom Query
					// Assembles a free-form query from four named clauses, leaving out Where and
					// Order By when their values are DBNull. Example: SelectClause "A, B",
					// FromClause "T", WhereClause "X = 1" and OrderByClause DBNull give "SELECT A,
					// B FROM T WHERE X = 1".
					case MILookUpType.CustomQuery:
						queryParameters.Append("SELECT " + parameters.Item("SelectClause").Value.ToString());
						queryParameters.Append(" FROM " + parameters.Item("FromClause").Value.ToString());
						if(parameters.Item("WhereClause").Value != DBNull.Value)
							queryParameters.Append(" WHERE " + parameters.Item("WhereClause").Value.ToString());
						if(parameters.Item("OrderByClause").Value != DBNull.Value)
							queryParameters.Append(" ORDER BY " + parameters.Item("OrderByClause").Value.ToString());
						break;
					#endregion

					#region UCGrouMast
					// Without parameters, lists every group. With parameters, lists only groups
					// that contain at least one of the given members, found through the UCGrouDeta
					// join.
					case MILookUpType.GroupLookUp:
						if(parameters == null)
						{
							queryParameters.Append("SELECT 0 as [Select], GrouID as [LookUpID], GrouCode AS [LookupDescription] ,GrouName");
							queryParameters.Append(" FROM  UCGrouMast ORDER BY GrouCode");
						}
						else
						{
							StringBuilder memberIds = new StringBuilder();
							// The first parameter must hold a DataView whose rows have a LookUpID
							// column; the direct cast throws InvalidCastException for any other
							// value type.
							DataView members = (DataView) parameters.Item(0).Value;
							// Joins the member IDs into a comma list, with a comma before every ID
							// but the first. Rows with LookUpID 4, 7 and 9 give "4,7,9" for the IN
							// clause below.
							for(int i = 0; i < members.Count; i++)
							{
								if(i != 0)
									memberIds.Append(",");
								memberIds.Append(members[i].Row["LookUpID"].ToString());
							}
							queryParameters.Append("SELECT 0 as [Select],M.GrouID as [LookUpID],M.GrouCode AS [LookupDescription],M.GrouName");
							queryParameters.Append(" FROM UCGrouMast AS M INNER JOIN UCGrouDeta AS D ON M.GrouID=D.GrouID");
							queryParameters.Append(" WHERE D.MembID IN (" + memberIds.ToString() + ") ORDER BY M.GrouCode");
						}
						break;
					#endregion

					#region UXInsuMast
					// Lists insurers and sets Select to -1 where the user already has a row in
					// UXInsuDefaFiltSett, so the caller can show the user's saved filter as
					// ticked.
					case MILookUpType.InsurerDefaultFilter:
						// UserID must convert to an integer, so only digits reach the join
						// condition it is spliced into.
						int filterUserID = Convert.ToInt32(parameters.Item("UserID").Value);
						// Convert.ToBoolean on a string accepts only "True" or "False" (in any
						// case, with surrounding spaces allowed); any other text throws
						// FormatException.
						Boolean filterShowLic = Convert.ToBoolean(parameters.Item("ShowLic").Value.ToString());
						if(filterShowLic)
						{
							// The inner join with UXInsuDefaSeleSett limits the list to insurers
							// present in that settings table. The left join only decides the
							// Select flag and never removes rows.
							queryParameters.Append("SELECT IIf(IsNull(F.InsuID),0,-1) AS [Select], I.InsuID AS [LookUpID], InsuName AS [LookupDescription] ,InsuShorName,InsuWebSiteURL AS WebSite");
							queryParameters.Append(" FROM (UXInsuMast I INNER JOIN UXInsuDefaSeleSett S ON (I.InsuID = S.InsuID AND I.InsuId<>9))");
							// F.InsuId<>0 keeps this half from matching a filter row for ID 0,
							// which the union below reserves for its single extra entry.
							queryParameters.Append(" LEFT JOIN UXInsuDefaFiltSett F ON (I.InsuID = F.InsuID AND F.UserId=" + filterUserID + " AND F.InsuId<>0)");
							// Appends one fixed entry from vwVMProLICInsuID with LookUpID 0, whose
							// Select flag comes from the user's filter row for InsuId 0. Both
							// halves return five columns in the same order, which UNION requires.
							// The final ORDER BY sorts the combined rows by description.
							queryParameters.Append(" UNION ");
							queryParameters.Append(" SELECT IIf(IsNull(Y.InsuId),0,-1) AS [Select], 0 AS [LookUpID], 'Life Insurance Corporation of India (VMPro)' AS [LookupDescription],");
							queryParameters.Append(" 'VMPro-LIC' as [InsuShorName],'www.licindia.com' AS [WebSite] FROM vwVMProLICInsuID X");
							queryParameters.Append(" LEFT JOIN UXInsuDefaFiltSett Y ON (X.InsuId = Y.InsuID AND Y.UserId=" + filterUserID + " AND Y.InsuId=0)");
							queryParameters.Append(" ORDER BY LookupDescription");
						}
						else
						{
							// Same shape as the first half above, but without the InsuId
							// exclusions or the extra union entry, and sorted by InsuName.
							queryParameters.Append("SELECT IIf(IsNull(F.InsuID),0,-1) AS [Select], I.InsuID AS [LookUpID], InsuName AS [LookupDescription] ,InsuShorName,InsuWebSiteURL AS WebSite");
							queryParameters.Append(" FROM (UXInsuMast I INNER JOIN UXInsuDefaSeleSett S ON I.InsuID = S.InsuID)");
							queryParameters.Append(" LEFT JOIN UXInsuDefaFiltSett F ON (I.InsuID = F.InsuID AND F.UserId=" + filterUserID + ")");
							queryParameters.Append(" ORDER BY InsuName");
						}
						break;

					// Lists settings-table insurers with Select 0. "Where 1 = 1" lets the optional
					// condition begin with "and". Here a true ShowLic removes insurers whose short
					// name matches the LIKE prefix. In the default-filter case above, a true
					// ShowLic adds an entry instead.
					case MILookUpType.Insurer:
						queryParameters.Append("SELECT 0 as [Select], A.InsuID as [LookUpID], A.InsuName AS [LookupDescription] ,");
						queryParameters.Append("A.InsuShorName,A.InsuWebSiteURL as WebSite");
						queryParameters.Append(" From UXInsuMast AS A INNER JOIN UXInsuDefaSeleSett AS D ON A.InsuID = D.InsuID Where 1 = 1 ");
						if(parameters != null)
						{
							Boolean excludeLic = Convert.ToBoolean(parameters.Item("ShowLic").Value.ToString());
							if(excludeLic)
								queryParameters.Append(" and A.InsuShorName not like 'LIC%'");
						}
						queryParameters.Append(" Order by InsuName Asc ,InsuShorName Asc ");
						break;

					// Takes insurers from spGetFilteredInsurer, used here as a row source in the
					// FROM clause, so the list holds whatever rows that source yields.
					case MILookUpType.FilteredInsurer:
						queryParameters.Append("SELECT 0 as [Select], InsuID as [LookUpID], InsuName AS [LookupDescription],");
						queryParameters.Append(" InsuShorName,InsuWebSiteURL as WebSite FROM spGetFilteredInsurer ");
						queryParameters.Append(" Order by InsuName ASC ");
						break;

					// Unfiltered list straight from UXInsuMast, without the settings-table join
					// that the Insurer case applies.
					case MILookUpType.AllInsurer:
						queryParameters.Append("SELECT 0 as [Select], InsuID as [LookUpID], InsuName AS [LookupDescription],");
						queryParameters.Append(" InsuShorName,InsuWebSiteURL as WebSite FROM UXInsuMast ");
						queryParameters.Append(" Order by InsuName ASC ");
						break;
					#endregion

					#region UXProdMast - UXInsuMast
					// Lists products that have at least one policy. Joining UXPolicy repeats a
					// product once per policy, and DISTINCT collapses those repeats to one row per
					// product. With parameters, the first item is a ready comma-separated insurer
					// ID list placed in an IN clause.
					case MILookUpType.PolicyProduct:
						if(parameters == null)
						{
							queryParameters.Append("SELECT DISTINCT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ");
							queryParameters.Append(",A.ProdShorName, B.InsuName, A.ProdTypeCode ,UnitLink");
							queryParameters.Append(" FROM  (((UXPolicy P INNER Join UXProdMast AS A  On P.ProdID = A.prodID) ");
							queryParameters.Append(" INNER JOIN UXInsuMast AS B ON A.InsuID=B.InsuID) ");
							queryParameters.Append(" INNER JOIN UXInsuDefaSeleSett AS S ON S.InsuID=B.InsuID)");
							queryParameters.Append(" ORDER BY A.ProdName ASC , A.ProdShorName ASC  ");
						}
						else
						{
							// Goes into the SQL exactly as given, so it must already be a
							// comma-separated ID list such as "3,8".
							string strPolicyInsurerIds = parameters.Item(0).Value.ToString();
							queryParameters.Append("SELECT DISTINCT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ");
							queryParameters.Append(",A.ProdShorName, B.InsuName, A.ProdTypeCode ,UnitLink");
							queryParameters.Append(" FROM  (((UXPolicy P INNER Join UXProdMast AS A  On P.ProdID = A.prodID) ");
							queryParameters.Append(" INNER JOIN UXInsuMast AS B ON A.InsuID=B.InsuID) ");
							queryParameters.Append(" INNER JOIN UXInsuDefaSeleSett AS S ON S.InsuID=B.InsuID)");
							queryParameters.Append(" WHERE A.InsuID IN (" + strPolicyInsurerIds + ")");
							queryParameters.Append(" ORDER BY A.ProdName ASC , A.ProdShorName ASC  ");
						}
						break;

					// Lists products of the insurers yielded by spGetFilteredInsurer. With
					// parameters, item 0 is a comma-separated insurer ID list. An optional item 1
					// named ProductCategory holds comma-separated product group IDs.
					case MILookUpType.InsurerProduct:
						if(parameters == null)
						{
							queryParameters.Append("SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,A.ProdShorName, B.InsuShorName as [InsuName], A.ProdTypeCode ,UnitLink");
							queryParameters.Append(" FROM UXProdMast AS A INNER JOIN spGetFilteredInsurer AS B ON A.InsuID=B.InsuID");
							queryParameters.Append(" ORDER BY A.ProdName ASC ,A.ProdShorName ASC ");
						}
						else
						{
							string strInsurerIDs = parameters.Item(0).Value.ToString();
							// The category path runs only when a second parameter exists and is
							// named exactly ProductCategory; otherwise the insurer list alone
							// filters the products.
							if (parameters.Count > 1 && parameters.Item(1).Name == "ProductCategory")
							{
								// Non-blank categories keep products mapped to any of the listed
								// groups. The inner query groups by product, so each product joins
								// once however many of those groups it belongs to.
								if (Convert.ToString(parameters.Item(1).Value).Trim() != "")
								{
									queryParameters.Append(" SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,A.ProdShorName, B.InsuShorName as [InsuName]");
									queryParameters.Append(" FROM (UXProdMast AS A INNER JOIN spGetFilteredInsurer AS B ON A.InsuID=B.InsuID) ");
									queryParameters.Append(" INNER JOIN (SELECT ProdId FROM");
									queryParameters.Append(" (SELECT P.ProdId,COUNT(M.ProdGrouId) AS cntProduct");
									queryParameters.Append(" FROM UXProdMast P INNER JOIN UXProdGrouNameMapp M ON P.ProdId= M.ProdId");
									queryParameters.Append(" WHERE M.ProdGrouId IN (" + Convert.ToString(parameters.Item(1).Value).Trim() + ") Group By P.ProdId) AS sub");
									queryParameters.Append(" ) AS C ON A.ProdId=C.ProdId ");
								}
								else
								{
									queryParameters.Append(" SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,A.ProdShorName, B.InsuShorName as [InsuName] ");
									queryParameters.Append(" FROM UXProdMast AS A INNER JOIN spGetFilteredInsurer AS B ON A.InsuID=B.InsuID");
								}
								// Adds the insurer filter only when the first item is non-blank.
								// An empty insurer list with categories therefore returns products
								// of every filtered insurer.
								if (Convert.ToString(parameters.Item(0).Value).Trim() != "")
									queryParameters.Append(" WHERE B.InsuID IN (" + strInsurerIDs + ")");
								queryParameters.Append(" ORDER BY A.ProdName ASC ,A.ProdShorName ASC ");
							}
							else
							{
								// Without a category parameter, the insurer list goes straight
								// into IN with no blank check, so it must hold at least one ID.
								queryParameters.Append("SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,A.ProdShorName, B.InsuShorName AS [InsuName] , A.ProdTypeCode ,UnitLink");
								queryParameters.Append(" FROM UXProdMast AS A INNER JOIN spGetFilteredInsurer AS B ON A.InsuID=B.InsuID");
								queryParameters.Append(" WHERE A.InsuID IN (" + strInsurerIDs + ")");
								queryParameters.Append(" ORDER BY A.ProdName ASC ,A.ProdShorName ASC ");
							}
						}
						break;
					#endregion

					#region UXULIPProd

					// Lists ULIP products by insurer, using the same ProductCategory convention as
					// InsurerProduct. The category path joins UXULIPProd, so only products present
					// there come back. The path without categories reads UXProdMast and UXInsuMast
					// only.
					case MILookUpType.ULIPInsurerProduct:
						string strInsurerID = parameters.Item(0).Value.ToString();

					    if (parameters.Count > 1 && parameters.Item(1).Name == "ProductCategory" )
									{
					        if (Convert.ToString(parameters.Item(1).Value).Trim() != "")
					        {
					            // Counts the requested groups by splitting on commas: "3,5" gives
					            // 2, while "3,5," with a trailing comma gives 3.
					            int noOfCategories =
					                Convert.ToString(parameters.Item(1).Value).Trim().Split(',').Length;
					            queryParameters.Append(" SELECT 0 AS [Select], A.ProdID AS LookUpID, A.ProdName AS LookupDescription, A.ProdShorName, B.InsuShorName AS InsuName");
					            queryParameters.Append(" FROM UXULIPProd INNER JOIN (UXInsuMast AS B INNER JOIN (UXProdMast AS A INNER JOIN ");
					            queryParameters.Append(" (SELECT ProdId FROM (SELECT P.ProdId,COUNT(M.ProdGrouId) AS cntProduct FROM UXProdMast P ");
					            queryParameters.Append(" INNER JOIN UXProdGrouNameMapp M ON P.ProdId= M.ProdId ");
					            queryParameters.Append(" WHERE M.ProdGrouId IN (" + Convert.ToString(parameters.Item(1).Value).Trim() + ")Group By P.ProdId) AS sub");
					            // Keeps only products mapped to as many of the listed groups as
					            // were requested, which means products in all of them. With "3,5",
					            // a product mapped to groups 3 and 5 has cntProduct 2 and stays; a
					            // product mapped only to 3 has 1 and is dropped.
					            queryParameters.Append(" WHERE sub.cntProduct=" + noOfCategories + ") AS C");
					            queryParameters.Append(" ON A.ProdID = C.ProdId) ON B.InsuID = A.InsuID) ON UXULIPProd.ProdId = A.ProdID");
					        }
					        else
					        {
					            queryParameters.Append(" SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,A.ProdShorName, B.InsuName");
					            queryParameters.Append(" FROM UXProdMast AS A INNER JOIN UXInsuMast AS B ON A.InsuID=B.InsuID");
					        }
					        // The insurer text is tested after trimming, so blank or
					        // whitespace-only text adds no WHERE. This path sorts by insurer
					        // first.
					        if (strInsurerID.Trim() != "")
					            queryParameters.Append(" WHERE B.InsuID IN (" + strInsurerID + ")");
					        queryParameters.Append(" ORDER BY B.InsuID, A.ProdName ASC ,A.ProdShorName ASC ");
					    }
					    else
					    {
					        queryParameters.Append("SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,A.ProdShorName, B.InsuName, A.ProdTypeCode ,UnitLink");
					        queryParameters.Append(" FROM UXProdMast AS A INNER JOIN UXInsuMast AS B ON A.InsuID=B.InsuID");
					        queryParameters.Append(" WHERE A.InsuID IN (" + strInsurerID + ")");
					        queryParameters.Append(" ORDER BY A.ProdName ASC ,A.ProdShorName ASC ");
					    }
						break;
					#endregion

					#region UXProdMast - spGetFilteredInsurer
					// strInsurerFilter starts as a single space so that appending it keeps the SQL
					// well formed when no insurer list is given.
					case MILookUpType.InsurerProductCode:
						string strInsurerFilter = " ";
						if(parameters != null)
							strInsurerFilter = " WHERE  A.InsuID IN ( " + parameters.Item(0).Value.ToString() + " ) ";
						queryParameters.Append(" SELECT 0 as [Select], A.ProdID as [LookUpID],A.ProdName AS LookupDescription ,  ");
						// VAL reads the leading number of ProdCode, which gives PlanID as a
						// numeric column beside the text code.
						queryParameters.Append(" A.ProdShorName, B.InsuShorName AS InsuName, A.ProdTypeCode ,UnitLink ,A.InsuID , A.ProdCode ,VAL(A.ProdCode) AS PlanID");
						queryParameters.Append(" FROM UXProdMast AS A INNER JOIN spGetFilteredInsurer AS B ON A.InsuID=B.InsuID ");
						queryParameters.Append(strInsurerFilter);
						queryParameters.Append(" ORDER BY A.ProdName ASC ,A.ProdShorName ASC ");
						break;
					#endregion

					#region UXULIPPremDepo
					// Product list for a chosen insurer with optional exclusions. All five named
					// parameters must be present. Each blank value skips its condition; the others
					// are appended to "WHERE 1 = 1" with AND.
					case MILookUpType.InsurerProductName:
						string strInsuID = Convert.ToString(parameters.Item("SelectedInsurer").Value);
						string strICICIProdID = Convert.ToString(parameters.Item("ICICIProdID").Value);
						string strCategory = Convert.ToString(parameters.Item("ProductCategory").Value);
						Boolean IsLifeSelected = Convert.ToBoolean(parameters.Item("IsLifeSelected").Value);
						Boolean IsHealthSelected = Convert.ToBoolean(parameters.Item("IsHealthSelected").Value);

						string strWhereQuery = " WHERE 1 = 1 ";
						if(strInsuID.Trim() != "")
							strWhereQuery = strWhereQuery + " AND B.InsuID = " + strInsuID;
						if(strICICIProdID.Trim() != "")
							strWhereQuery = strWhereQuery + " AND A.ProdID <> " + strICICIProdID;
						if(strCategory.Trim() != "")
							strWhereQuery = strWhereQuery + " AND G.ProdGrouID IN (" + strCategory + ")";
						// When a product ID is given, IsAvailable is true for products whose
						// UXProdMapp row links to that ID in either column. Without one, every row
						// gets the constant false.
						string strIsAvailable = strICICIProdID.Trim() != "" ? "IIF( M.ICICIProdID =" + strICICIProdID + " OR M.ProdID =" + strICICIProdID + ",true,false)" : "false";
						queryParameters.Append("SELECT DISTINCTROW 0 as [Select], A.ProdID as [LookUpID]," + strIsAvailable + " AS IsAvailable ,A.ProdName AS LookupDescription ,");
						queryParameters.Append(" A.ProdShorName, B.InsuShorName AS InsuName ");
						queryParameters.Append(" FROM (((UXProdMast AS A LEFT JOIN UXProdMapp AS M On A.ProdID =M.ProdID) ");
						queryParameters.Append(" INNER JOIN UXInsuMast AS B ON A.InsuID=B.InsuID) ");
						queryParameters.Append(" INNER JOIN UXProdGrouNameMapp AS G ON A.ProdID=G.ProdID) ");

						queryParameters.Append(strWhereQuery );

						// Only when life is selected and health is not, removes products mapped to
						// the group IDs named in this subquery.
						if(!IsHealthSelected && IsLifeSelected)
						{
							queryParameters.Append(" AND A.ProdID NOT IN (SELECT P.ProdId ");
							queryParameters.Append("FROM UXProdMast P INNER JOIN UXProdGrouNameMapp M ON P.ProdId= M.ProdId ");
							queryParameters.Append("WHERE M.ProdGrouId = 6 OR M.ProdGrouId > 100)");			
						}
							
						// ORDER BY 3 refers to the third select column, IsAvailable. In this SQL
						// dialect true is -1, so ascending order puts the matching products first.
						queryParameters.Append(" ORDER BY 3 , A.ProdName ASC ,B.InsuName ASC  ");
						break;

					// Applies the same filters as InsurerProductName, but takes insurers from
					// spGetFilteredInsurer. The group conditions sit inside a DISTINCT subquery,
					// so each product joins once even when it is mapped to several groups.
					case MILookUpType.FilteredInsurerProductName:
						string strSelectedInsurer = Convert.ToString(parameters.Item("SelectedInsurer").Value);
						string strProductCategory = Convert.ToString(parameters.Item("ProductCategory").Value);
						Boolean blnLifeSelected = Convert.ToBoolean(parameters.Item("IsLifeSelected").Value);
						Boolean blnHealthSelected = Convert.ToBoolean(parameters.Item("IsHealthSelected").Value);
						queryParameters.Append("SELECT 0 AS [Select], A.ProdID AS [LookUpID], A.ProdName AS LookupDescription, A.ProdShorName, B.InsuShorName as [InsuName] ");
						queryParameters.Append("FROM (UXProdMast A INNER JOIN spGetFilteredInsurer B ON A.InsuID = B.InsuID) ");
						queryParameters.Append("INNER JOIN (SELECT DISTINCT P.ProdId ");
						queryParameters.Append("FROM UXProdMast P INNER JOIN UXProdGrouNameMapp M ON P.ProdId = M.ProdId ");
						queryParameters.Append("WHERE 1 = 1 ");
						if(strProductCategory.Trim() != "")
							queryParameters.Append("AND M.ProdGrouId IN (" + strProductCategory + ") ");
						if(!blnHealthSelected && blnLifeSelected)
						{
							queryParameters.Append("AND P.ProdID NOT IN (SELECT P.ProdId ");
							queryParameters.Append("FROM UXProdMast P INNER JOIN UXProdGrouNameMapp M ON P.ProdId = M.ProdId ");
							queryParameters.Append("WHERE M.ProdGrouId = 6 OR M.ProdGrouId > 100)");
						}
						queryParameters.Append(") AS C ON A.ProdId = C.ProdId ");
						// The insurer value here may list several comma-separated IDs, whereas
						// InsurerProductName compares B.InsuID with a single value.
						if(strSelectedInsurer.Trim() != "")
							queryParameters.Append(" WHERE B.InsuID IN (" + strSelectedInsurer + ")");
						queryParameters.Append(" ORDER BY A.ProdName ASC, A.ProdShorName ASC ");
						break;
					#endregion

                    #region UXPolicy

                    // Policy list. Without parameters, or when item 0 is named ShowLic, the query
                    // is built here. Any other first parameter routes to spLookUpPolicy, which
                    // receives every parameter in order as its arguments.
                    case MILookUpType.Policy:
                        if (parameters == null)
                        {
                            queryParameters.Append("SELECT  0 as [Select], PoliKey as [LookUpID], PoliNumb AS [LookupDescription],GrouCode,");
                            queryParameters.Append(" MembFullName AS FullName,InsuShorName,ProdShorName,InsuId,AgenID,UnitLink");
                            queryParameters.Append(" FROM  vwPolicyDetails ORDER BY PoliNumb");
                        }
                        else
                        {
                            if (parameters.Item(0).Name == "ShowLic")
                            {
                                Boolean blnShowLic = Convert.ToBoolean(parameters.Item("ShowLic").Value.ToString());
                                if (blnShowLic == true)
                                {
                                    queryParameters.Append(" SELECT 0 AS [Select], PoliKey as [LookUpID], PoliNumb AS [LookupDescription],GrouCode,");
                                    queryParameters.Append(" MembFullName AS FullName, InsuShorName, ProdShorName, InsuId ,UnitLink");
                                    queryParameters.Append(" FROM  vwPolicyDetails");
                                    // Rows from vwLICPolicyDetails use PoliNumb as LookUpID, so
                                    // their IDs in the combined list are policy numbers rather
                                    // than PoliKey values. UNION also drops rows that are
                                    // identical in both halves.
                                    queryParameters.Append(" UNION ");
                                    queryParameters.Append(" SELECT 0 AS [Select], PoliNumb as [LookUpID], PoliNumb AS [LookupDescription],GrouCode,");
                                    queryParameters.Append(" MembFullName AS FullName, 'VMPro-LIC' as InsuShorName,ProdShorName,InsuId,UnitLink");
                                    queryParameters.Append(" FROM vwLICPolicyDetails");                   
                                    queryParameters.Append(" ORDER BY LookupDescription ");
                                }
                                else
                                {
                                    queryParameters.Append(" SELECT 0 AS [Select], PoliKey as [LookUpID], PoliNumb AS [LookupDescription],GrouCode,");
                                    queryParameters.Append(" MembFullName AS FullName,InsuShorName,ProdShorName,InsuId,UnitLink ");
                                    queryParameters.Append(" FROM vwPolicyDetails ORDER BY PoliNumb");                                    
                                }
                            }
                            else
                            {
                                commandType = DBCommandType.StoredProcedure;
                                commandText = "spLookUpPolicy";
                            }
                        }
                        break;

                    // Detailed policy grid. Item 0, when given, is a comma-separated insurer ID
                    // list.
                    case MILookUpType.PolicyDetails:
                        if (parameters == null)
                        {
                            queryParameters.Append("SELECT  0 as [Select], PoliKey as [LookUpID], PoliNumb AS [LookupDescription], ");
                            queryParameters.Append("MembFullName AS FullName,  AgenName ,ProdShorName, ");
                            queryParameters.Append("CommDate ,FUPDate ,BranShorName ,[Term] ,PremTerm ,PremMode,SumAssu ,BasiPrem ,");
                            queryParameters.Append("ExtrPrem , TaxOnPrem ,InstPrem ");
                            queryParameters.Append("FROM  vwPolicyDetails ORDER BY PoliNumb");
                        }
                        else
                        {
                            string strDetailInsurerIds = parameters.Item(0).Value.ToString();
                            queryParameters.Append("SELECT  0 as [Select], PoliKey as [LookUpID], PoliNumb AS [LookupDescription], ");
                            queryParameters.Append("MembFullName AS FullName,  AgenName ,ProdShorName, ");
                            queryParameters.Append("CommDate ,FUPDate ,BranShorName ,[Term] ,PremTerm ,PremMode,SumAssu ,BasiPrem ,");
                            queryParameters.Append("ExtrPrem , TaxOnPrem ,InstPrem ");
                            queryParameters.Append("FROM vwPolicyDetails ");
                            queryParameters.Append("WHERE InsuID IN (" + strDetailInsurerIds + ") ");
                            queryParameters.Append("ORDER BY PoliNumb");
                        }
                        break;

                    // Without parameters, returns unit-linked policies from the view; with
                    // parameters, spLookUpUlipPolicy receives them as positional arguments.
                    case MILookUpType.UlipPolicy:
                        if (parameters == null)
                        {
                            queryParameters.Append("SELECT  0 as [Select], PoliKey as [LookUpID], PoliNumb AS [LookupDescription], MembFullName, InsuShorName, ProdShorName, InsuId ");
                            queryParameters.Append(" FROM  vwPolicyDetails WHERE (UnitLink =True)ORDER BY PoliNumb");
                        }
                        else
                        {
                            commandType = DBCommandType.StoredProcedure;
                            commandText = "spLookUpUlipPolicy";
                        }
                        break;
                    #endregion

					#region UXFundMast
					// Builds "Insurer-Fund" labels by joining the two short names with &, the
					// string concatenation operator of this dialect. ORDER BY 3 sorts on that
					// label.
					case MILookUpType.Fund:
						if(parameters == null)
						{
							queryParameters.Append("SELECT 0 AS [Select], F.FundId, I.InsuShorName & '-' & F.FundShorName AS [FundName]");
							queryParameters.Append("FROM spGetFilteredInsurer I INNER JOIN UXFundMast F ON I.InsuId = F.InsuId ");
							queryParameters.Append("ORDER BY 3");
						}
						else
						{
							string strSelectedFundInsurer = Convert.ToString(parameters.Item("SelectedInsurer").Value);
							string strSelectedCategory = Convert.ToString(parameters.Item("SelectedCategory").Value);
							queryParameters.Append("SELECT 0 AS [Select], F.FundId, I.InsuShorName & '-' & F.FundShorName AS [FundName]");
							queryParameters.Append("FROM spGetFilteredInsurer I INNER JOIN UXFundMast F ON I.InsuId = F.InsuId ");
							queryParameters.Append("WHERE 1 = 1 ");
							// Both lists are compared with "" without trimming, so a value made
							// only of spaces still adds its condition.
							if(strSelectedFundInsurer != "")
								queryParameters.Append("AND F.InsuId IN (" + strSelectedFundInsurer + ") ");
							if(strSelectedCategory != "")
								queryParameters.Append("AND F.FundCate IN (" + strSelectedCategory + ") ");
							queryParameters.Append("ORDER BY 3");
						}
						break;

					// Branches on the parameter count. With one parameter, it returns funds for
					// the ProdID list, unsorted. With two, it adds ordering by category then
					// product, and a blank ProdID drops the product filter. Any other count calls
					// spLookUpProdFundMapping. parameters must not be null here, since Count is
					// read first.
					case MILookUpType.FundLookup:
						if(parameters.Count == 1)
						{
							string strProdIds = Convert.ToString(parameters.Item("ProdID").Value);
							queryParameters.Append(" SELECT 0 AS [Select],UXFundMast.FundID as [LookUpID],UXProdMast.ProdID,UXProdMast.ProdName ,SXCombDeta.ListFielText AS [FundCategory], UXFundMast.FundName as [LookUpDescription]");
							queryParameters.Append(" FROM UXProdMast INNER JOIN ((UXFundMast INNER JOIN SXCombDeta ON UXFundMast.FundCate = SXCombDeta.BounColuText)");
							queryParameters.Append(" INNER JOIN UXProdFundMapp ON UXFundMast.FundID = UXProdFundMapp.FundID) ON UXProdMast.ProdID = UXProdFundMapp.ProdID");
							queryParameters.Append(" Where CombID = 97 and UXProdMast.ProdID In (" + strProdIds + ")");
						}
						else
						{
							if(parameters.Count == 2)
							{
								string strProdIds = Convert.ToString(parameters.Item("ProdID").Value);

								if(strProdIds != "")
								{
									queryParameters.Append(" SELECT 0 AS [Select],UXFundMast.FundID as [LookUpID],UXProdMast.ProdID,UXFundMast.FundName as [LookUpDescription],UXProdMast.ProdName,SXCombDeta.ListFielText AS [FundCategory]");
									queryParameters.Append(" FROM UXProdMast INNER JOIN ((UXFundMast INNER JOIN SXCombDeta ON UXFundMast.FundCate = SXCombDeta.BounColuText)");
									queryParameters.Append(" INNER JOIN UXProdFundMapp ON UXFundMast.FundID = UXProdFundMapp.FundID) ON UXProdMast.ProdID = UXProdFundMapp.ProdID");
									queryParameters.Append(" Where CombID = 97 and UXProdMast.ProdID In (" + strProdIds + ")");
									queryParameters.Append(" order by SXCombDeta.ListFielText, UXProdMast.ProdName");
								}
								else
								{
									queryParameters.Append(" SELECT 0 AS [Select],UXFundMast.FundID as [LookUpID],UXProdMast.ProdID,UXFundMast.FundName as [LookUpDescription],UXProdMast.ProdName,SXCombDeta.ListFielText AS [FundCategory]");
									queryParameters.Append(" FROM UXProdMast INNER JOIN ((UXFundMast INNER JOIN SXCombDeta ON UXFundMast.FundCate = SXCombDeta.BounColuText)");
									queryParameters.Append(" INNER JOIN UXProdFundMapp ON UXFundMast.FundID = UXProdFundMapp.FundID) ON UXProdMast.ProdID = UXProdFundMapp.ProdID");
									queryParameters.Append(" Where CombID = 97 ");
									queryParameters.Append(" order by SXCombDeta.ListFielText, UXProdMast.ProdName");
								}
							}
							else
							{
								// Reached with zero or with three or more parameters; every one of
								// them is passed to the procedure in order.
								commandType = DBCommandType.StoredProcedure;
								commandText = "spLookUpProdFundMapping";
							}
						}
						break;
					#endregion

					#region UXUlipMast

					// Chooses the ULIP source by transaction type. Only premium payment builds
					// text here; the other types name a procedure and pass every parameter
					// through, TranTypeID included.
					case MILookUpType.ULIPParameters:
						int intInsuId = 0, intProdId = 0, intPremDepoKey = 0;
						// The value must be boxed as MIUlipTransactionType or as its underlying
						// integer type; unboxing any other type throws InvalidCastException.
						switch((MIUlipTransactionType) parameters.Item("TranTypeID").Value)
						{
							case MIUlipTransactionType.PP : //Premium Payment
								// Convert.ToInt16 throws OverflowException above 32767, so these
								// IDs must fit in a short, while PremDepoKey uses Int32. Example:
								// InsuID 3, ProdID 12 and PremDepoKey 450 give "Execute
								// spLookUpInsuProdFundPremDepo 3,12,450".
								intInsuId =                 Convert.ToInt16(parameters.Item("InsuID").Value);
								intProdId =                 Convert.ToInt16(parameters.Item("ProdID").Value);
								intPremDepoKey =            Convert.ToInt32(parameters.Item("PremDepoKey").Value);								
								queryParameters.Append("Execute spLookUpInsuProdFundPremDepo " + intInsuId + "," + intProdId + "," + intPremDepoKey);
								break;

							case MIUlipTransactionType.FP : // Fund Conversion
								commandType = DBCommandType.StoredProcedure;
								commandText = "spLookUpInsuProdFund";
								break;

							case MIUlipTransactionType.FA : // Fund Allocation
								commandType = DBCommandType.StoredProcedure;
								commandText = "spLookUpInsuProdFund";								
								break;

							case MIUlipTransactionType.PW : // Partial Withdrawal
								commandType = DBCommandType.StoredProcedure;
								commandText = "spLookUpInsuProdFundWithdrawal";
								break;

							case MIUlipTransactionType.SC : // Switch
								commandType = DBCommandType.StoredProcedure;
								commandText = "spLookUpInsuProdFund";
								break;
						}
						break;

					#endregion

					#region SXCombData
					// These cases run SpLookUpSXCombData as text, followed by a descriptive list
					// name that selects which combo list comes back.
					case MILookUpType.PaymentModes:
						queryParameters.Append("Execute SpLookUpSXCombData Payment Modes");
						break;
                    case MILookUpType.SXCombPremiumTrasactionTypes:
                        queryParameters.Append("Execute SpLookUpSXCombData Premium Transaction Types");
                        break;
					case MILookUpType.PremiumModes:
						queryParameters.Append("Execute SpLookUpSXCombData Premium Modes");
						break;
                    case MILookUpType.RecoveryCauses:
                        queryParameters.Append("Execute SpLookUpSXCombData Recovery Causes");
                        break;
					#endregion

					#region UXCommReceived
					// Commission received rows for one policy. All four named parameters must
					// exist, though each mode reads only some of them. Mode "Add" (exact and
					// case-sensitive) lists rows for the bill and policy that have no CommRecoID
					// yet. Any other mode loads the single row named by ReceivedID.
					case MILookUpType.CommissionReceived:
						string strMode = parameters.Item("Mode").Value.ToString();
						string strReceivedID = parameters.Item("ReceivedID").Value.ToString();
						string strCommBillID = parameters.Item("CommBillID").Value.ToString();
						string strPoliKey = parameters.Item("PoliKey").Value.ToString();
						if(strMode == "Add")
						{
							queryParameters.Append("SELECT 0 AS [Select],R.ReceivedID, R.ReceivableID,D.PremDepoKey, P.PoliKey, D.TranType, CR.DueDate, CR.Premium,");
							// When the insurer has no UXCommTolerance row, the tolerance amount
							// defaults to 0 and both the plus and minus flags default to true. In
							// Add mode, RecoAmou starts equal to CommReceived.
							queryParameters.Append(" CR.CommReceivable,R.CommReceived, R.RecoCaus, R.CommReceived AS RecoAmou,IIf(IsNull(T.CommToleAmou),0,T.CommToleAmou) AS CommToleAmou,");
							queryParameters.Append(" IIf(IsNull(T.CommToleAmou),true,T.IsPlusTole) AS IsPlusTole,IIf(IsNull(T.CommToleAmou),true,T.IsMinuTole) AS IsMinuTole");
							queryParameters.Append(" FROM ((((UXCommReceived R INNER JOIN UXCommReceivable CR ON R.ReceivableID=CR.ReceivableID)");
							queryParameters.Append(" INNER JOIN UXCommBillMast B ON B.CommBillID=R.CommBillID)");
							queryParameters.Append(" INNER JOIN UXPremDepo D ON D.PremDepoKey=CR.PremDepoKey)");
							queryParameters.Append(" INNER JOIN UXPolicy P ON P.PoliKey=D.PoliKey)");
							queryParameters.Append(" LEFT JOIN UXCommTolerance T ON T.InsuId=P.InsuId");
							queryParameters.Append(" WHERE R.CommBillID=" + strCommBillID + " AND P.PoliKey=" + strPoliKey);
							queryParameters.Append(" AND R.CommRecoID IS NULL");
						}
						else
						{
							// Select -1 marks the loaded row as chosen; the Boolean conversion
							// after the query turns it into true.
							queryParameters.Append("SELECT -1 AS [Select],R.ReceivedID, R.ReceivableID,D.PremDepoKey, P.PoliKey, D.TranType, CR.DueDate, CR.Premium,");
							queryParameters.Append(" CR.CommReceivable,R.CommReceived, R.RecoCaus, R.RecoAmou,IIf(IsNull(T.CommToleAmou),0,T.CommToleAmou) AS CommToleAmou,");
							queryParameters.Append(" IIf(IsNull(T.CommToleAmou),true,T.IsPlusTole) AS IsPlusTole,IIf(IsNull(T.CommToleAmou),true,T.IsMinuTole) AS IsMinuTole");
							queryParameters.Append(" FROM (((UXCommReceived R INNER JOIN UXCommReceivable CR ON R.ReceivableID=CR.ReceivableID)");
							queryParameters.Append(" INNER JOIN UXPremDepo D ON D.PremDepoKey=CR.PremDepoKey)");
							queryParameters.Append(" INNER JOIN UXPolicy P ON P.PoliKey=D.PoliKey)");
							queryParameters.Append(" LEFT JOIN UXCommTolerance T ON T.InsuId=P.InsuId");
							queryParameters.Append(" WHERE R.ReceivedID =" + strReceivedID);
						}
						break;
					#endregion

					case MILookUpType.ProductPremiumPaymentMode:
						commandType = DBCommandType.StoredProcedure;
						commandText = "spLookUpProdPremPayMode";
						break;

					case MILookUpType.PolicyStatus:
						queryParameters.Append("Execute SpLookUpSXCombData Policy Status");
						break;

					#region UXNAVHist

					case MILookUpType.NavInfo:
						commandType = DBCommandType.StoredProcedure;
						commandText = "spLookUpNAV";
						break;
					// Picks the procedure by count. More than one parameter calls
					// spNAVForLatestTranDateGet, and exactly one calls
					// spNAVForLatestTranDateOfallFund. With null parameters neither is chosen and
					// the command stays Text.
					case MILookUpType.NAVForLatestTranDate:
						if(parameters !=null)
						{
							if(parameters.Count > 1)
							{
								commandType = DBCommandType.StoredProcedure;
								commandText = "spNAVForLatestTranDateGet";
							}
							else
							{
								commandType = DBCommandType.StoredProcedure;
								commandText = "spNAVForLatestTranDateOfallFund";
							}
						}
						break;
					#endregion

					#region SXCombData
					case MILookUpType.SXCombNominee:
						queryParameters.Append("Execute SpLookUpSXCombData Nominee Types");
						break;
					case MILookUpType.CashFlowType:
						queryParameters.Append("Execute SpLookUpSXCombData CashFlow Types");
						break;
					case MILookUpType.PeriodUnit:
						queryParameters.Append("Execute SpLookUpSXCombData Period Units");
						break;
					case MILookUpType.Riders:
						commandType = DBCommandType.StoredProcedure;
						commandText = "spInsuPolicyRiderData";
						break;
					#endregion

					#region UXInsuComm

					// Without parameters, lists every branch in UXInsuBranMast; with parameters,
					// spLookUpInsuBranch receives them.
					case MILookUpType.BranchName:
						if(parameters == null)
						{
							queryParameters.Append("SELECT 0 AS [Select], BranID AS LookUpID, BranName AS LookupDescription");
							queryParameters.Append(" FROM UXInsuBranMast");
						}
						else
						{
							commandType = DBCommandType.StoredProcedure;
							commandText = "spLookUpInsuBranch";
						}
						break;
					#endregion

					case MILookUpType.FundWiseLatestBalance:
						commandType = DBCommandType.StoredProcedure;
						commandText = "spLookUpFundWiseCBofLatestDate";
						break;

					case MILookUpType.PolicyTypes:
						queryParameters.Append("Execute SpLookUpSXCombData Policy Types");
						break;

					#region UXRideMast
					// Item 0 is a single insurer ID compared with =, so it cannot be a list here.
					case MILookUpType.RideLookup:
						string strRideInsurerId = parameters.Item(0).Value.ToString();
						queryParameters.Append("SELECT 0 as [Select], RideID as [LookUpID], RideName AS LookupDescription");
						queryParameters.Append(" FROM  UXRideMast");
						queryParameters.Append(" WHERE InsuID =" + strRideInsurerId);
						break;
					#endregion

					#region UXFundMast
					case MILookUpType.InsurerFund:
						string strFundInsurerId = parameters.Item(0).Value.ToString();
						queryParameters.Append("SELECT 0 as [Select], FundID as [LookUpID], FundName AS LookupDescription");
						queryParameters.Append(" FROM  UXFundMast");
						queryParameters.Append(" WHERE InsuID =" + strFundInsurerId + " Order by 3 ");
						break;

					// A blank insurer text skips the WHERE. Rows sort by insurer short name
					// (column 3), then by fund name (column 4).
					case MILookUpType.FilteredInsurerFund:
						string strFilteredInsurerIds = parameters.Item(0).Value.ToString();
						queryParameters.Append("SELECT 0 as [Select], F.FundID as [LookUpID] ,I.InsuShorName AS Insurer , F.FundName AS LookupDescription , F.FundShorName ,InsuShorName ");
						queryParameters.Append(" FROM  UXFundMast F INNER JOIN spGetFilteredInsurer I  ON F.InsuID =I.InsuID ");
						if(strFilteredInsurerIds != "")
							queryParameters.Append(" WHERE I.InsuID In ( " + strFilteredInsurerIds + " ) ");
						queryParameters.Append(" Order by 3 , 4 ");
						break;

					// Lists funds with their category text. Only combo-detail rows of one fixed
					// CombID are joined, the same one FundLookup uses.
					case MILookUpType.FundCategoryLookup:
						queryParameters.Append("SELECT 0 AS [Select], UXFundMast.FundID AS LookUpID,spGetFilteredInsurer.InsuID, spGetFilteredInsurer.InsuShorName AS Insurer, UXFundMast.FundName AS LookupDescription,SXCombDeta.ListFielText AS [Fund Category]");
						queryParameters.Append(" FROM (UXFundMast INNER JOIN SXCombDeta ON UXFundMast.FundCate = SXCombDeta.BounColuText)  INNER JOIN spGetFilteredInsurer ON spGetFilteredInsurer.InsuID = UXFundMast.InsuID ");
						queryParameters.Append(" Where SXCombDeta.CombID = 97 Order By  spGetFilteredInsurer.InsuShorName ");
						break;
					#endregion

					#region SXCombData
					case MILookUpType.CashFlowPeriod:
						queryParameters.Append("Execute SpLookUpSXCombData Cashflow Periods");
						break;
					case MILookUpType.DataType:
						queryParameters.Append("Execute SpLookUpSXCombData DataType");
						break;
					case MILookUpType.FundCategory:
						queryParameters.Append("Execute SpLookUpSXCombData Fund Category");
						break;
					case MILookUpType.UlipTransactionRemarks:
						queryParameters.Append("Execute SpLookUpSXCombData Ulip Transaction Remarks");
						break;
					case MILookUpType.UlipTransactionTypes:
						queryParameters.Append("Execute SpLookUpSXCombData ULIP Transaction Types");
						break;
					#endregion

					#region SXCombMast
					case MILookUpType.DescriptionDate:
						queryParameters.Append("Execute SpLookUpSXCombData Cash Flow Description");
						break;
					#endregion

					#region UXCashFlow
					// Item 0 is appended unquoted as the ProdId value, so it must be numeric.
					case MILookUpType.Description:
						queryParameters.Append("SELECT 0 AS [Select], CashFlowRuleId AS [LookUpID], CashFlowRuleName AS [LookupDescription] ");
						queryParameters.Append("FROM SXProdCashFlowMast WHERE ProdId = " + parameters.Item(0).Value);
						break;
					#endregion

					#region UXProdtCashFlowMast

					// Item 0 is the insurer ID and item 1 is a mode. Mode "Add" returns only
					// products without a UXProdCashFlowMast row, because the left join leaves
					// M.ProdID null for them. Other modes return every product of the insurer,
					// with DISTINCT collapsing repeats from several cash-flow rows.
					case MILookUpType.ProductDetails:
						string strInsurerId = parameters.Item(0).Value.ToString();
							if(parameters.Item(1).Value.ToString() != "Add")
							{
								queryParameters.Append("SELECT Distinct 0 as [Select], P.ProdID as [LookUpID],P.ProdName AS LookupDescription ,P.ProdShorName, P.ProdTypeCode ,P.MiniTerm ,P.MaxiTerm ");
								queryParameters.Append(" FROM  UXProdMast AS P  Left JOIN  UXProdCashFlowMast M On P.ProdID =M.ProdID ");
								queryParameters.Append(" Where InsuID = " + strInsurerId);
								queryParameters.Append(" ORDER BY P.ProdName ASC , P.ProdShorName ASC ");
							}
							else
							{
								queryParameters.Append("SELECT 0 as [Select], P.ProdID as [LookUpID],P.ProdName AS LookupDescription ,P.ProdShorName, P.ProdTypeCode ,P.MiniTerm ,P.MaxiTerm ");
								queryParameters.Append(" FROM  UXProdMast AS P  Left JOIN  UXProdCashFlowMast M On P.ProdID =M.ProdID ");
								queryParameters.Append(" Where Isnull(M.ProdID) and P.InsuID = " + strInsurerId);
								queryParameters.Append(" ORDER BY P.ProdName ASC , P.ProdShorName ASC ");
							}
						break;
					#endregion

					#region SXCombMast
					// Returns the detail rows of the combo described as 'Investment Periods', in
					// their Sequence order; LookUpID here is the bound text value.
					case MILookUpType.CashFlowPeriodDetails:
						queryParameters.Append("SELECT b.BounColuText AS LookUpID, b.ListFielText AS LookupDescription ");
						queryParameters.Append(" FROM SXCombMast AS a LEFT JOIN SXCombDeta AS b ON a.CombID = b.CombID ");
						queryParameters.Append(" WHERE a.CombDesc = 'Investment Periods' ORDER BY Sequence ");
						break;
					#endregion

					#region VWSXProdFund
					// Lists products mapped to the fund in item 0. The WHERE on F.FundId keeps
					// only rows where the left joins reached that fund.
					case MILookUpType.ProductFundName:
						String strFundId = parameters.Item(0).Value.ToString();

						queryParameters.Append("Select ProdName As ProductName , F.FundName ,F.FundShorName from (");
						queryParameters.Append(" UXProdMast P LEFT Join UXProdFundMapp M On P.ProdID =M.ProdID)");
						queryParameters.Append(" Left JOin UXFundMast F On M.FundID = F.FundID Where F.FundId = " + strFundId);
						queryParameters.Append(" Order by P.ProdName ASC , F.FundName ASC ");
						break;
					#endregion

					#region spProductAdditionalInfoGrid
					case MILookUpType.AdditionalInformation:
						commandType = DBCommandType.StoredProcedure;
						commandText = "spProductAdditionalInfoGrid";
						break;
					#endregion

					#region Policy Search
					// Search grid that uses display captions as column aliases. With parameters, a
					// true ShowLic adds policies from vwLICPolicyDetails, whose premium comes from
					// its own Premium column instead of InstPrem.
					case MILookUpType.PolicySearch:
						if(parameters == null)
						{
							queryParameters.Append(" Select 0 as [Select], PoliKey as LookUpID, PoliNumb AS [Policy No],InsuId,InsuShorName AS Insurer,ProdShorName AS Product,");
							queryParameters.Append(" GrouCode as [Gr Code] , MembName as [Policy Holder Name],CommDate as [Comm Date], Term,");
							queryParameters.Append(" PremTerm as PPT, SumAssu as [Sum Assured], InstPrem as[Premium],PaymMode as [Mode] from vwPolicyDetails");
						}
						else
						{
							// Here ShowLic is converted from its value directly, so a Boolean
							// value works as well as the strings "True" or "False".
							Boolean searchShowLic = Convert.ToBoolean(parameters.Item("ShowLic").Value);
							if(searchShowLic)
							{
								queryParameters.Append(" Select 0 as [Select], PoliKey as LookUpID, PoliNumb AS [Policy No],InsuId,InsuShorName AS Insurer,ProdShorName AS Product,");
								queryParameters.Append(" GrouCode as [Gr Code] , MembName as [Policy Holder Name],CommDate as [Comm Date], Term,");
								queryParameters.Append(" PremTerm as PPT, SumAssu as [Sum Assured], InstPrem as[Premium],PaymMode as [Mode] from vwPolicyDetails");
								queryParameters.Append(" UNION ");
								queryParameters.Append(" Select 0 as [Select], PoliKey as LookUpID, PoliNumb AS [Policy No],InsuId,InsuShorName AS Insurer,ProdShorName AS Product,");
								queryParameters.Append(" GrouCode as [Gr Code] , MembName as [Policy Holder Name],CommDate as [Comm Date], Term,");
								queryParameters.Append(" PremTerm as PPT, SumAssu as [Sum Assured], Premium,PaymMode as [Mode] from vwLICPolicyDetails");
							}
							else
							{
								queryParameters.Append(" Select 0 as [Select], PoliKey as LookUpID, PoliNumb AS [Policy No],InsuId,InsuShorName AS Insurer,ProdShorName AS Product,");
								queryParameters.Append(" GrouCode as [Gr Code] , MembName as [Policy Holder Name],CommDate as [Comm Date], Term,");
								queryParameters.Append(" PremTerm as PPT, SumAssu as [Sum Assured], InstPrem as[Premium],PaymMode as [Mode] from vwPolicyDetails");
							}
						}
						break;
					#endregion

                    #region UCBranMast
					case MILookUpType.BranchMaster:
						queryParameters.Append(" Select 0 as [Select],BranID as LookUpID,BranName as LookupDescription FROM UCBranMast");
						break;

					// Lists every branch. Select is -1 where the user has a UXBranDefaFiltSett
					// row, and the left join keeps the other branches with 0.
					case MILookUpType.BranchLookUp:
						int branchUserID = Convert.ToInt32(parameters.Item("UserID").Value);
						queryParameters.Append(" Select IIf(IsNull(S.BranID),0,-1) AS [Select],B.BranID as LookUpID,B.BranName as LookupDescription");
						queryParameters.Append(" FROM UCBranMast B LEFT JOIN UXBranDefaFiltSett S on (B.BranID= S.BranID and S.UserID=" + branchUserID + ")");
						break;
					#endregion

					#region UCSaleChanMast
					// No user filter is applied: every channel comes back with Select 0.
					case MILookUpType.SaleChannelMaster:
						queryParameters.Append("Select 0 as [Select],SaleChanID as LookUpID,ChanCode as [Channel Code],ChanShorName as [Channel Short Name],");
						queryParameters.Append("ChanName as LookupDescription ,ChanType FROM UCSaleChanMast");
						break;

					// Same columns as SaleChannelMaster, but Select is -1 for channels in the
					// user's saved filter.
					case MILookUpType.SaleChannel:
						int channelUserID = Convert.ToInt32(parameters.Item("UserID").Value);
						queryParameters.Append("Select IIf(IsNull(F.SaleChanID),0,-1) AS [Select],M.SaleChanID AS LookUpID,M.ChanCode AS [Channel Code],");
						queryParameters.Append("M.ChanShorName AS [Channel Short Name],M.ChanName AS LookupDescription ,M.ChanType ");
						queryParameters.Append("FROM UCSaleChanMast AS M LEFT JOIN UXSaleChanDefaFiltSett AS F ");
						queryParameters.Append("ON (M.SaleChanID=F.SaleChanID AND F.UserId="+ channelUserID + ")");
						break;
					#endregion

					#region UXProdFormMapp

					// These procedure cases pass whatever parameters the caller supplies, in
					// order, as the procedure's arguments.
					case MILookUpType.InsurerForm:
						commandText = "spLookUpInsurerForm";
						commandType = DBCommandType.StoredProcedure;
						break;

					#endregion

					#region UXProdApplFormMapp
					case MILookUpType.ApplicationForm:
						commandText = "spLookUpApplicationForm";
						commandType = DBCommandType.StoredProcedure;
						break;
					#endregion

					case MILookUpType.PolicyPremiumSchedule:
						commandText = "spLookUpPolicyPremiumSchedule";
						commandType = DBCommandType.StoredProcedure;
						break;

					#region Product Comparison Criteria
					// Selects every view column. The view must expose a Select column, because
					// this type is in the Boolean conversion list below.
					case MILookUpType.ProductComparisonCriteria:
						queryParameters.Append("SELECT * FROM vwLookUpProdComparisonCriteria");
						break;

					// Lists criteria for the given product groups. A criterion can map to several
					// groups, so rows are grouped by criterion and the highest CriteriaSequence is
					// kept and used for ordering.
					case MILookUpType.ProductGroupComparisonCriteria:
						if(parameters != null && parameters.Item("ProdGrouIDs").Value.ToString().Trim() != "")
						{
							queryParameters.Append("SELECT 0 AS [SELECT] ,  V.CriteriaID ,V.Criteria , Max(V.CriteriaSequence) AS [CriteriaSequence] ");
							// cstr turns both IDs into text before they are compared.
							queryParameters.Append(" FROM vwLookUpProdComparisonCriteriaICICI AS V INNER JOIN UXProdGrouCriaMapp AS M ON  cstr(V.CriteriaID) = cstr(M.ProdCritID)");
							queryParameters.Append(" WHERE  M.ProdGrouID IN ( " + parameters.Item("ProdGrouIDs").Value.ToString().Trim() + ") ");
							queryParameters.Append(" Group by V.CriteriaID , V.Criteria ");
							queryParameters.Append(" Order by Max(V.CriteriaSequence) ");
						}
						else
						{
							queryParameters.Append("SELECT [SELECT] , CriteriaID , Criteria , CriteriaSequence ");
							queryParameters.Append(" FROM vwLookUpProdComparisonCriteriaICICI ");
							queryParameters.Append(" Order by CriteriaSequence ");
						}
						break;
					#endregion

					#region ULIPFundStatusGet
					// The PoliKey value is appended unquoted, so it must be a number or numeric
					// text.
					case MILookUpType.ULIPFundStatus:
						queryParameters.Append("SELECT * FROM vwULIPFundStatusGet WHERE PoliKey = " + parameters.Item("PoliKey").Value);
						break;
					#endregion

					#region ECSDeta/policy Details
					case MILookUpType.ECSDetails:
						int intPoliKey;
						// Converting PoliKey to Int32 first means a non-numeric value throws
						// before any SQL is built.
						intPoliKey = Convert.ToInt32(parameters.Item("PoliKey").Value);
						queryParameters.Append("SELECT AccoNumb,Bank,Branch");
						queryParameters.Append(" FROM UXPoliECSDeta ");
						queryParameters.Append(" WHERE PoliKey = " + intPoliKey );
						break;
					#endregion

					#region UCMembBankAcco
					// Returns only the member's account flagged IsDefa.
					case MILookUpType.PolicyDetailsBankDetails:
						int intMembID;
						intMembID = Convert.ToInt32(parameters.Item("MembID").Value);
						queryParameters.Append("SELECT UCMembBankAcco.BankName, UCMembBankAcco.BankAccoNumb, ");
						queryParameters.Append(" UCMembBankAcco.BankBran, UCMembBankAcco.MembID FROM UCMembBankAcco");
						queryParameters.Append(" WHERE (((UCMembBankAcco.IsDefa)=True) AND ((UCMembBankAcco.MembID)=" + intMembID  +"))");
						break;
					#endregion

					#region UCRatiMast
					case MILookUpType.RatingLookup:
						queryParameters.Append("SELECT 0 as [Select],RatiID AS LookUpID, RatiCode, Description AS LookUpDescription FROM UCRatiMast");
						break;
					#endregion

					#region UXAgenMast
					// Agent list. A blank Insurer lists every agent, and the left join labels
					// agents without a filtered insurer as 'All'. A non-blank Insurer is a
					// comma-separated insurer ID list. A true ShowLic adds rows from Agmast, whose
					// columns line up by position with the first SELECT; that SELECT's aliases
					// name the result columns.
					case MILookUpType.AgenLookUp:
						string strAgentInsurer = parameters.Item("Insurer").Value.ToString();
						Boolean agentShowLic = Convert.ToBoolean(parameters.Item("ShowLic").Value.ToString());
						if(strAgentInsurer == null || strAgentInsurer == "")
						{
							if(!agentShowLic)
							{
								queryParameters.Append(" Select 0 as [Select], AgenId as LookUpID, AgenName,AgenShorName AS [LookUpDescription],'MI' as [Application],");
								queryParameters.Append(" iif(isnull(I.InsuShorName),'All',I.InsuShorName) as [Insurer],UXAgenMast.IsDefault");
								queryParameters.Append(" FROM UXAgenMast Left JOIN spGetFilteredInsurer I ON UXAgenMast.InsuID = I.InsuID order by IsDefault");
							}
							else
							{
								queryParameters.Append(" Select 0 as [Select], AgenId as LookUpID, AgenName,AgenShorName AS [LookUpDescription],'MI' as [Application],");
								queryParameters.Append(" iif(isnull(I.InsuShorName),'All',I.InsuShorName) as [Insurer],UXAgenMast.IsDefault");
								queryParameters.Append(" FROM UXAgenMast Left JOIN spGetFilteredInsurer I ON UXAgenMast.InsuID = I.InsuID ");
								queryParameters.Append(" Union");
								queryParameters.Append(" Select 0 as [Select], AgencyCd as LookUpID , Name as [AgenShorName ],");
								// Agency code '*' gets a fixed label; every other code shows its
								// ShortName followed by a suffix.
								queryParameters.Append(" iif(AgencyCd='*','Third Party Agencies (VMPro-LIC)',ShortName & '( VMPro-LIC)') AS [LookUpDescription],'VMPro' as [Applicstion],");
								queryParameters.Append(" 'LIC' as [Insurer],1 as IsDefault From Agmast order by IsDefault");
							}
						}
						else
						{
							if(!agentShowLic)
							{
								queryParameters.Append(" Select 0 as [Select], AgenId as LookUpID, AgenName,AgenShorName AS [LookUpDescription],'MI' as [Application],");
								queryParameters.Append(" iif(isnull(I.InsuShorName),'All',I.InsuShorName) as [Insurer],UXAgenMast.IsDefault");
								queryParameters.Append(" FROM UXAgenMast inner JOIN spGetFilteredInsurer I ON UXAgenMast.InsuID = I.InsuID");
								queryParameters.Append(" Where UXAgenMast.InsuID in (" + strAgentInsurer + ")");
								// Adds agents stored with InsuID 0, labelled 'All', so they appear
								// whichever insurers were chosen.
								queryParameters.Append(" Union ");
								queryParameters.Append(" Select 0 as [Select], AgenId as LookUpID, AgenName,AgenShorName AS [LookUpDescription],'MI' as [Application],'All'  as [Insurer],UXAgenMast.IsDefault ");
								queryParameters.Append(" FROM UXAgenMast Left JOIN UXInsuMast ON UXAgenMast.InsuID = UXInsuMast.InsuID Where UXAgenMast.InsuID in (0) Order by IsDefault ");
							}
							else
							{
								queryParameters.Append(" Select 0 as [Select], AgenId as LookUpID, AgenName,AgenShorName AS [LookUpDescription],'MI' as [Application],");
								queryParameters.Append(" iif(isnull(I.InsuShorName),'All',I.InsuShorName) as [Insurer],UXAgenMast.IsDefault");
								queryParameters.Append(" FROM UXAgenMast Left JOIN spGetFilteredInsurer I ON UXAgenMast.InsuID = I.InsuID");
								queryParameters.Append(" Where UXAgenMast.InsuID in (" + strAgentInsurer + ")");
								queryParameters.Append("Union");
								queryParameters.Append(" Select 0 as [Select], AgencyCd as AgenId , Name as [AgenShorName ],");
								queryParameters.Append(" ShortName AS [LookUpDescription],'VMPro' as [Application],'LIC' as [Insurer],1 as IsDefault From Agmast Order By IsDefault");
							}
						}
						break;
					#endregion

					#region UCSaleChanMast
					// Passes the user ID as the only argument to one of two procedures, chosen by
					// ShowLic.
					case MILookUpType.RE_Agency_Search:
						int agencyUserID = Convert.ToInt32(parameters.Item("UserID").Value);
						Boolean agencyShowLic = Convert.ToBoolean(parameters.Item("ShowLic").Value.ToString());
						if(!agencyShowLic)
						{
							queryParameters.Append("EXECUTE spLookUpREAgency " + agencyUserID);
						}
						else
						{
							queryParameters.Append("EXECUTE spLookUpREAgencyWithVMPro " + agencyUserID);
						}
						break;
					#endregion

					#region UXInsuMast
					// Unlike AgenLookUp, the inner join drops agents whose insurer is not in
					// spGetFilteredInsurer. A blank Insurer returns all the remaining agents.
					case MILookUpType.AgentInsuMast:
						string strInsuCode = parameters.Item("Insurer").Value.ToString();
						if(strInsuCode == null || strInsuCode.Trim() == "")
						{
							queryParameters.Append(" SELECT 0 AS [Select], A.AgenId AS LookUpID, A.AgenName,A.AgenShorName AS [LookUpDescription],");
							queryParameters.Append(" I.InsuShorName as [Insurer],A.IsDefault");
							queryParameters.Append(" FROM UXAgenMast A INNER JOIN spGetFilteredInsurer I ON A.InsuID = I.InsuID");
							queryParameters.Append(" ORDER BY A.IsDefault");
						}
						else
						{
							queryParameters.Append(" SELECT 0 AS [Select], A.AgenId AS LookUpID, A.AgenName,A.AgenShorName AS [LookUpDescription],");
							queryParameters.Append(" I.InsuShorName as [Insurer],A.IsDefault");
							queryParameters.Append(" FROM UXAgenMast A INNER JOIN spGetFilteredInsurer I ON A.InsuID = I.InsuID");
							queryParameters.Append(" WHERE A.InsuID IN (" + strInsuCode + ") ORDER BY A.IsDefault");
						}
						break;
					#endregion

					#region UXPolicy
					// PoliNumb serves as both LookUpID and description here. A true ShowLic unions
					// in the unit-linked policies from vwLicPolicyDetails.
					case MILookUpType.UlipPolicyLookup:
						Boolean ulipShowLic = Convert.ToBoolean(parameters.Item("ShowLic").Value.ToString());
						if(!ulipShowLic)
						{
							queryParameters.Append("SELECT  0 as [Select], PoliNumb as [LookUpID], PoliNumb AS [LookupDescription], MembFullName, InsuShorName, ProdShorName, InsuId ");
							queryParameters.Append(" FROM  vwPolicyDetails WHERE (UnitLink =True)ORDER BY PoliNumb");
						}
						else
						{
							queryParameters.Append("SELECT  0 as [Select], PoliNumb as [LookUpID], PoliNumb AS [LookupDescription], MembFullName, InsuShorName, ProdShorName, InsuId ");
							queryParameters.Append(" FROM  vwPolicyDetails WHERE (UnitLink =True)");
							queryParameters.Append(" Union ");
							queryParameters.Append("SELECT  0 as [Select], PoliNumb as [LookUpID], PoliNumb AS [LookupDescription], MembFullName, InsuShorName, ProdShorName, InsuId ");
							queryParameters.Append(" FROM  vwLicPolicyDetails WHERE (UnitLink = True) ORDER BY PoliNumb");
						}
						break;
					#endregion

					#region UXCommBillMast

					// With parameters, item 0 is an agent ID, converted to Int32, that filters the
					// bills; without parameters every bill is listed.
					case MILookUpType.CommissionType:
						if(parameters != null)
						{
							queryParameters.Append(" SELECT 0 AS [Select], CommBillID AS LookUpID, BillCode AS LookupDescription ,PaymPeriStarDate ,PaymPeriEndDate ");
							queryParameters.Append(" FROM UXCommBillMast ");
							queryParameters.Append(" Where AgenID = " + Convert.ToInt32(parameters.Item(0).Value.ToString()));
						}
						else
						{
							queryParameters.Append(" SELECT 0 AS [Select], CommBillID AS LookUpID, BillCode AS LookupDescription ,PaymPeriStarDate ,PaymPeriEndDate ");
							queryParameters.Append(" FROM UXCommBillMast");
						}
						break;
					#endregion

					#region UXCommReceivable
					// With parameters, returns receivables for PoliKey with that exact DueDate.
					// The date goes into a #...# literal formatted dd/MMM/yyyy, where MMM is the
					// current culture's abbreviated month name.
					case MILookUpType.CommissionReceivable:
						if(parameters==null)
						{
							queryParameters.Append(" SELECT R.ReceivableID ,D.PremDepoKey , R.DueDate , R.Premium , R.PoliYear ,R.CommReceivable , R.IsReco  ,R.Remarks ,D.DateOfPaym");
							queryParameters.Append(" FROM UXCommReceivable R  INNER JOIN UXPremDepo D ON R.PremDepoKey= D.PremDepoKey ");

						}
						else
						{
							queryParameters.Append(" SELECT R.ReceivableID ,D.PremDepoKey , R.DueDate , R.Premium , R.PoliYear ,R.CommReceivable , R.IsReco ,R.Remarks , D.DateOfPaym");
							queryParameters.Append(" FROM UXCommReceivable R  INNER JOIN UXPremDepo D ON R.PremDepoKey= D.PremDepoKey ");
							queryParameters.Append(" Where D.PoliKey =" + parameters.Item("PoliKey").Value + " and R.DueDate = #" + Convert.ToDateTime(parameters.Item("DueDate").Value).ToString("dd/MMM/yyyy") + "#");
						}	
						break;
					#endregion

					#region UXCommRecovered

					// Builds the same query as CommissionReceivable, with the same parameter
					// rules.
					case MILookUpType.CommissionRecId:
						if(parameters==null)
						{
							queryParameters.Append(" SELECT R.ReceivableID ,D.PremDepoKey , R.DueDate , R.Premium , R.PoliYear ,R.CommReceivable , R.IsReco  ,R.Remarks ,D.DateOfPaym");
							queryParameters.Append(" FROM UXCommReceivable R  INNER JOIN UXPremDepo D ON R.PremDepoKey= D.PremDepoKey ");

						}
						else
						{
							queryParameters.Append(" SELECT R.ReceivableID ,D.PremDepoKey , R.DueDate , R.Premium , R.PoliYear ,R.CommReceivable , R.IsReco ,R.Remarks , D.DateOfPaym");
							queryParameters.Append(" FROM UXCommReceivable R  INNER JOIN UXPremDepo D ON R.PremDepoKey= D.PremDepoKey ");
							queryParameters.Append(" Where D.PoliKey =" + parameters.Item("PoliKey").Value + " and R.DueDate = #" + Convert.ToDateTime(parameters.Item("DueDate").Value).ToString("dd/MMM/yyyy") + "#");
						}	
						break;

					#endregion

					#region UXProdBrochMapp

					case MILookUpType.ProductBrochure:
						commandText = "spLookUpProductBrochure";
						commandType = DBCommandType.StoredProcedure;
						break;

					#endregion

					// Full product group list in Sequence order, with no Select column.
					case MILookUpType.ProductGrouping:
						queryParameters.Append(" Select ProdGrouID ,ProdGrouName ,[Sequence] FROM SXProdGrouMast ORDER BY Sequence");
						break;

					case MILookUpType.Import_TransactionTypes:
						queryParameters.Append("Execute SpLookUpSXCombData Import Transaction Types");
						break;

					#region UXVMProUploadASPT

					// Both procedure cases pass the caller's parameters through unchanged.
					case MILookUpType.Import_FileStructure:
						commandText = "spLookUpImpoFileStructure";
						commandType = DBCommandType.StoredProcedure;
						break;
					case MILookUpType.AmcBenchmarkreturns:
						commandText = "spFundBenchmarkGet";
						commandType = DBCommandType.StoredProcedure;
						break;
					#endregion

				default:

					break;
			}
				
            // Sends the built text, or the procedure name, to the matching executor.
            if(commandType==DBCommandType.Text)
            {
                returnData = GetLookUpQueryBased(queryParameters.ToString());
            }
            else if(commandType==DBCommandType.StoredProcedure)
            {
                    
                    // Every item of parameters becomes a positional argument in collection order,
                    // so that order must match the procedure's argument list.
                    returnData = GetLookUpSPBased(commandText,parameters);
                }
            

            // Post-processing for list types whose Select column arrives from the database as a
            // number.
            switch(lookUpType)
            {
                case MILookUpType.SaleChannel:
                case MILookUpType.InsurerDefaultFilter:
                case MILookUpType.RE_Agency_Search:
                case MILookUpType.BranchLookUp:
                case MILookUpType.Fund:
                case MILookUpType.CommissionReceived:
                case MILookUpType.FundLookup:
                case MILookUpType.ProductComparisonCriteria:
                    // Clone copies the schema without any rows. A DataColumn's DataType can only
                    // change while the column holds no data, so Select is retyped on the empty
                    // copy and the rows are imported afterwards.
                    DataTable dataTable = returnData.Clone();
                    
                    // Each listed type must return a column named Select; otherwise the indexer
                    // returns null and this line throws NullReferenceException.
                    dataTable.Columns["Select"].DataType = typeof(Boolean);    
                    for (int i = 0; i < returnData.Rows.Count; i++)
                    {
                        // ImportRow stores each value through the new Boolean column, so 0 becomes
                        // false and -1 becomes true.
                        dataTable.ImportRow(returnData.Rows[i]);
            
                    }
                    
                    return dataTable;

				#region FundCategoryType
				// Applies the same Boolean retyping and also places one extra row ahead of the
				// data.
				case MILookUpType.FundCategory:
					DataTable fundCategoryTable = returnData.Clone();

					fundCategoryTable.Columns["Select"].DataType = typeof(Boolean);
					
						// Adds an "All" entry before the imported rows. The array fills the first
						// three columns, so the table needs Select first, and its second column
						// must accept an empty string.
						fundCategoryTable.Rows.Add(new object[] {false, "", "All"});
				
					for (int i=0; i < returnData.Rows.Count; i++)
					{
						fundCategoryTable.ImportRow(returnData.Rows[i]);
					}
					return fundCategoryTable;
				#endregion 
			}
                // Every other type returns the executor's table unchanged.
                return returnData;
            }

            /// <summary>
            /// Runs storedProcedureName as a text EXECUTE statement. Strings and DateTimes are
            /// wrapped in single quotes with any embedded quote doubled; other values use ToString
            /// as they are. Example: "abc", 5 and "it's" become " 'abc' ,5, 'it''s' ", giving
            /// "EXECUTE spX  'abc' ,5, 'it''s' ".
            /// </summary>
            private DataTable GetLookUpSPBased(string storedProcedureName, DBParameters parameters)
            {
				DataTable returnData = null;
				string commandText = "";
                try
                {
					// Null or empty parameters produce a bare "EXECUTE name " with no arguments.
					if (parameters != null)
					{
						if (parameters.Count > 0)
						{
							foreach (Bralerio.Shared.DBParameter dbParameter in parameters)
							{
								// A null Value throws NullReferenceException here, which the catch
								// below wraps. DBNull.Value is not quoted and adds an empty
								// argument.
								Type dbParamType = dbParameter.Value.GetType();
								if ((dbParamType == typeof(DateTime)) || (dbParamType == typeof(System.String)))
								{
									// DateTime.ToString uses the current culture's format, so the
									// procedure receives date text that depends on the culture.
									commandText = commandText + " '" + dbParameter.Value.ToString().Replace("'", "''") + "' ";
								}
								else
								{
									commandText += dbParameter.Value.ToString();
								}
								commandText += ",";
							}
							// Removes the comma left after the last argument.
							commandText = commandText.Substring(0, commandText.Length - 1);
						}
					}

					// Failures from building or running the statement are wrapped in the
					// application exception, keeping the original as the inner exception.
					returnData = dataLibrary.GetDataTable("EXECUTE " + storedProcedureName + " " + commandText);
                    return returnData;
                }
				catch (OleDbException ex)
                {
					// OleDbException is caught ahead of the general handler so that provider
					// errors carry their own message prefix.
					throw new Bralerio.AppServices.Exception.Exception("OleDb EXCEPTION occured in Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI.LookUp.GetLookUpSpBased() " + ex.Message, ex);
                }
                catch (System.Exception ex)
                {
					throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI.LookUp.GetLookUpSpBased() " + ex.Message, ex);
                }
				finally
				{
					commandText = "";
				}         
            }

            /// <summary>
            /// Runs an already complete SQL string through DataLib and wraps any failure the same
            /// way the procedure executor does.
            /// </summary>
            private DataTable GetLookUpQueryBased(string queryString)
            {
                DataTable returnData = null;

                try
                {
                    // A null dataLibrary throws here and ends up in the general catch below.
                    returnData = dataLibrary.GetDataTable(queryString);

                    return returnData;
                }
				catch (OleDbException ex)
                {
					throw new Bralerio.AppServices.Exception.Exception("OleDb EXCEPTION occured in Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI.LookUp.GetLookUpQueryBased() " + ex.Message, ex);
                }
                catch (System.Exception ex)
                {
					throw new Bralerio.AppServices.Exception.Exception("SYSTEM EXCEPTION occured in Bralerio.AppServices.DataAccess.AccessDAL.VMGold.MI.LookUp.GetLookUpQueryBased() " + ex.Message, ex);
                }
            }

        #endregion
    }
}
