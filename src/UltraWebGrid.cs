/*
 * Rebuilds column filters from a serialized string of column key, operator code and value entries,
 * adding each as a condition on the filter for that column. The band's row filter mode decides
 * whether conditions go to the band, to the top-level rows, or to a new collection. For operators
 * other than Equals, Empty and NotEmpty, the string value is converted to the column's data type
 * where a converter allows it. For a new collection, it is attached after the loop to the rows
 * reached by following first rows down from the grid's top row.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Security.Permissions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;

namespace Infragistics.WebUI.UltraWebGrid
{
    /// <summary>
    /// A flexible Web based Data-Bound Grid control with built-in editing, sorting and hierarchical display a data.
    /// </summary>
    public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, Infragistics.WebUI.Shared.IUltraLicensedComponent, INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, ICallbackEventHandler, IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution, IXPathDataNavigable, IXPathNavigable, Infragistics.WebUI.Shared.ISmartCallbackRender, Infragistics.WebUI.Shared.IProvideStyleSheet, Infragistics.WebUI.Shared.IProvideAppStyling, Infragistics.WebUI.Shared.IProvideDefaultStyles
    {
        /// <summary>
        /// Entries whose column belongs to another band are skipped, so one filter string can be
        /// replayed for each band.
        /// </summary>
        private void RehydrateCurrentFilters(string curFilters, UltraGridBand band)
        {
            if ( IsNullOrEmpty(curFilters) )
                return;

            // Format: "Level1Key Chr3 Operator Chr5 FilterVal Chr3 Level0Key Chr3 Operator Chr5 FilterVal Chr3" and so on...
            string[] arrColFilters = curFilters.Split((char)3);
            
            bool contRowFilter = false;
            ColumnFiltersCollection rowFilters = null;
            
            // AllRowsInBand filters share the band's collection and band 0 uses the top-level
            // rows; any other case gathers conditions in a new collection that is applied after
            // the loop.
            if ( band.RowFilterModeResolved == RowFilterMode.AllRowsInBand )
                rowFilters = band.ColumnFilters;
            else if ( band.Index == 0 )
                rowFilters = this.Rows.ColumnFilters;
            else
            {
                if ( rowFilters == null )
                    rowFilters = new ColumnFiltersCollection();
                
                contRowFilter = true;
            }

            for ( int i = 0; i < arrColFilters.Length; i ++ )
            {
                // The format ends each entry with the separator, so Split yields a trailing empty
                // item that must be skipped.
                if ( arrColFilters[i].Length == 0 )
                    continue;

                // Format: "Level1Key Chr3 Operator Chr5 FilterVal" and so on...
                string[] prop = arrColFilters[i].Split((char) 5);

                UltraGridColumn col = this.ResolveColumnLevel(prop[0]);

                if ( col.Band != band ) continue;

                // Reusing an existing filter lets several entries for one column add several
                // conditions to the same filter.
                ColumnFilter colFilter = rowFilters.GetFilterByColumn(col);

                if ( colFilter == null )
                    colFilter = rowFilters.Add(col);

                // The compare value starts as the raw string and is replaced below only when a
                // typed conversion succeeds.
                FilterCondition cond = colFilter.FilterConditions.Add(( FilterComparisionOperator )int.Parse(prop[1]), prop[2] );
                
                // Convert the exact value
                if ( cond.ComparisonOperator != FilterComparisionOperator.Equals && cond.ComparisonOperator != FilterComparisionOperator.Empty &&
                     cond.ComparisonOperator != FilterComparisionOperator.NotEmpty && col.DataType != null && col.DataType.Length > 0 )
                {
                    // If the type name cannot be resolved, GetType returns null and the string
                    // value is kept.
                    Type type = System.Type.GetType( col.DataType );

                    if ( type != null && prop[2] != null && type != prop[2].GetType() && TypeDescriptor.GetConverter( type ).CanConvertFrom( prop[2].GetType() ) )
                    {
                        try
                        {
                            // Invariant culture makes parsing independent of the server's current
                            // culture; a failed conversion is swallowed, leaving the string
                            // compare value.
                            cond.CompareValue = TypeDescriptor.GetConverter(type).ConvertFrom(null, CultureInfo.InvariantCulture, prop[2]);
                        }
                        catch ( Exception )
                        { }
                    }
                }
            }

            if ( contRowFilter )
            {
                UltraGridRow row = this.Rows[0];
                // The loop body is empty; the header steps down one first child per rowToExpand
                // entry after the first, so a length of 3 moves two levels below Rows[0].
                for ( int i = 1; row != null && i < this.rowToExpand.Length; i++, row = row.Rows[0] );

                if ( row != null && rowFilters != null )
                    row.Rows.setColumnFilters(rowFilters);
            }
        }




    }
}
