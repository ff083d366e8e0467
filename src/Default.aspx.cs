/*
 * Shows a fixed list of outstanding order lines in a GridView and lets the user sort, page and
 * filter it from controls in the grid's header, with no database behind it. The working list lives
 * in ViewState under "lstOutstandingOrders". Sorting, paging and filtering each read that list and
 * bind it to the grid, and sorting and filtering also write their result back, so each step builds
 * on the one before. Filter inputs and comparison choices are saved under their own ViewState keys
 * and written back into the header after each rebind by ResetFilterAndValueOutstanding.
 * RowDataBound marks the sorted column's header with a colour and an arrow, and the remove-filter
 * link clears the saved inputs and reloads the list in its built-in order.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections.Generic;

namespace GridViewWithFilter.UI
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Name of the sorted column for this request. The sorting handler or RowDataBound fills it
        /// from ViewState["columnNameO"], because instance fields start empty again on every
        /// postback.
        /// </summary>
        string columnName = "";
        int doneColouring = 0;
        /// <summary>
        /// Set to 1 once the header has been marked. RowDataBound runs once per row, so this flag
        /// keeps the header decoration to the first data row of the request's bind.
        /// </summary>
        int doneColouring2 = 0;
        /// <summary>
        /// Direction of the last sort, kept in ViewState so it survives postbacks. The sorting
        /// handler flips it on each click, and RowDataBound reads it to choose the arrow image.
        /// </summary>
        public SortDirection GridViewSortDirection
        {
            get
            {
                // On the first read nothing is stored yet, so Ascending is saved and returned.
                // This matches the first load's order, and it means the first header click on any
                // column sorts descending.
                if (ViewState["sortDirection"] == null)
                    ViewState["sortDirection"] = SortDirection.Ascending;

                return (SortDirection)ViewState["sortDirection"];
            }
            set { ViewState["sortDirection"] = value; }
        }
        /// <summary>
        /// Builds and binds the list only on the first request. On postbacks the grid and the
        /// working list come back from ViewState, and the event handlers rebind them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Outstanding O = new Outstanding();
                List<Outstanding> lstOutstandingOrder = new List<Outstanding>();
                // The freshly built list is replaced by a copy ordered by RegDate. OrderBy is
                // stable, so the four rows dated 2014-01-10 keep their built-in order: Coffee,
                // Sugar, Milk, Green Tea.
                lstOutstandingOrder = O.GetOutstanding().OrderBy(x => x.RegDate).ToList<Outstanding>();
                // RegDate is highlighted with the up arrow on first load, as the list is sorted
                // ascending by it.
                ViewState["columnNameO"] = "RegDate";
                grdViewOutstanding.DataSource = lstOutstandingOrder;
                grdViewOutstanding.DataBind();

                //Save the List in ViewState For Sorting,paging and filtering
                ViewState["lstOutstandingOrders"] = lstOutstandingOrder;
                // Asks the update panel that holds the grid to send its refreshed content in the
                // response.
                upnlOutstanding.Update();
            }

        }
        /// <summary>
        /// Marked Serializable because lists of this type are stored in ViewState, whose formatter
        /// falls back to general serialization for types it has no special handling for.
        /// </summary>
        [Serializable]
        public class Outstanding
        {
            private string _Item;
            private string _Order;
            private int _Line;
            private int _Status;
            private string _ToLocation;
            private decimal _Qty;
            private DateTime _RegDate;

            private string _Location;
            private decimal _AllocQty;

            public string Item
            {
                get { return _Item; }
                set { _Item = value; }
            }
            public string Order
            {
                get { return _Order; }
                set { _Order = value; }
            }
            public int Line
            {
                get { return _Line; }
                set { _Line = value; }
            }
            public int Status
            {
                get { return _Status; }
                set { _Status = value; }
            }
            public string ToLocation
            {
                get { return _ToLocation; }
                set { _ToLocation = value; }
            }
            public decimal Qty
            {
                get { return _Qty; }
                set { _Qty = value; }
            }
            public DateTime RegDate
            {
                get { return _RegDate; }
                set { _RegDate = value; }
            }
            public string Location
            {
                get { return _Location; }
                set { _Location = value; }
            }
            public decimal AllocQty
            {
                get { return _AllocQty; }
                set { _AllocQty = value; }
            }



            /// <summary>
            /// Returns a new list of eight fixed rows on each call, so callers can sort or filter
            /// it freely. Convert.ToDateTime reads the year-month-day strings in the current
            /// culture and gives dates at midnight, and the RegDate filters compare against these.
            /// </summary>
            public List<Outstanding> GetOutstanding()
            {
                List<Outstanding> lstoutstanding = new List<Outstanding>
            {
                new Outstanding{Item="CocaCola",Order="000101",Line=1,Status=20,ToLocation="Sydney",Qty=2000,RegDate=Convert.ToDateTime("2014-01-01"),Location="USA",AllocQty=100},
                new Outstanding{Item="BubbleGum",Order="000101",Line=1,Status=20,ToLocation="Sydney",Qty=2500,RegDate=Convert.ToDateTime("2014-01-11"),Location="USA",AllocQty=300},
                new Outstanding{Item="Coffee",Order="000111",Line=1,Status=50,ToLocation="Melbourne",Qty=2500,RegDate=Convert.ToDateTime("2014-01-10"),Location="USA",AllocQty=100},
                new Outstanding{Item="Sugar",Order="000112",Line=1,Status=50,ToLocation="Melbourne",Qty=2300,RegDate=Convert.ToDateTime("2014-01-10"),Location="NZ",AllocQty=300},
                new Outstanding{Item="Milk",Order="000112",Line=1,Status=50,ToLocation="Melbourne",Qty=2300,RegDate=Convert.ToDateTime("2014-01-10"),Location="NZ",AllocQty=200},
                new Outstanding{Item="Green Tea",Order="000112",Line=1,Status=20,ToLocation="Melbourne",Qty=300,RegDate=Convert.ToDateTime("2014-01-10"),Location="NZ",AllocQty=220},
                new Outstanding{Item="Biscuit",Order="000131",Line=1,Status=70,ToLocation="Perth",Qty=200,RegDate=Convert.ToDateTime("2014-01-12"),Location="IND",AllocQty=10},
                new Outstanding{Item="Wrap",Order="000131",Line=1,Status=20,ToLocation="Perth",Qty=2100,RegDate=Convert.ToDateTime("2014-01-12"),Location="IND",AllocQty=110}

            };
                return lstoutstanding;
            }
        }

        /// <summary>
        /// Sorts the working list from ViewState by the property named in sortExpression, stores
        /// and binds the result, then restores the header filters. If no list is stored, it does
        /// nothing. The stored list may already be filtered, so sorting keeps the filter, and later
        /// paging and filtering see the sorted order.
        /// </summary>
        private void SortGridViewOutstanding(string sortExpression, string direction)
        {
            if (ViewState["lstOutstandingOrders"] != null)
            {
                List<Outstanding> lstoutstanding = (List<Outstanding>)ViewState["lstOutstandingOrders"];

                // The parameter takes the column's name only as a label. The lambda below is x =>
                // (object)x.<sortExpression>, and Expression.Property throws if Outstanding has no
                // public property with that name.
                var param = System.Linq.Expressions.Expression.Parameter(typeof(Outstanding), sortExpression);

                // Converting to object lets one lambda type serve string, int, decimal and
                // DateTime columns. The default comparer then compares the boxed values, so Qty
                // 300 sorts below 2000 as a number rather than as text.
                var sortExpr = System.Linq.Expressions.Expression.Lambda<Func<Outstanding, object>>
                    (System.Linq.Expressions.Expression.Convert
                    (System.Linq.Expressions.Expression.Property(param, sortExpression), typeof(object)), param);

                // Any direction other than exactly "ASC" sorts descending.
                if (direction == "ASC")
                {
                    lstoutstanding = lstoutstanding.AsQueryable<Outstanding>().OrderBy<Outstanding, object>(sortExpr).ToList<Outstanding>();
                }
                else
                {
                    lstoutstanding = lstoutstanding.AsQueryable<Outstanding>().OrderByDescending<Outstanding, object>(sortExpr).ToList<Outstanding>();
                }
                // Writing the sorted list back makes the order stick, because later paging and
                // filtering read this list.
                ViewState["lstOutstandingOrders"] = lstoutstanding;

                grdViewOutstanding.DataSource = lstoutstanding;
                grdViewOutstanding.DataBind();
                upnlOutstanding.Update();

                //Reset the Filter and values
                ResetFilterAndValueOutstanding();
            }
        }
        /// <summary>
        /// Fires for every row the grid binds, header and data rows alike. The header cells exist
        /// by the time the first data row arrives, so the marking is done there, once per request.
        /// </summary>
        protected void grdViewOutstanding_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow && doneColouring2 == 0)
            {


                GridViewRow headerRow = grdViewOutstanding.HeaderRow;

                // The saved name is used because the field starts empty on a postback. With
                // nothing saved, columnName stays empty and no header link matches.
                if (ViewState["columnNameO"] != null)
                    columnName = ViewState["columnNameO"].ToString();


                for (int colnum = 0; colnum < headerRow.Cells.Count; colnum++)
                {
                    // Header cells without controls are skipped. In the others, the second control
                    // is cast to LinkButton and taken as the sort link, so the link's text must
                    // equal the sort expression for a match. Example: one click on Qty from the
                    // start leaves the direction Descending, so the Qty cell turns blue and gets
                    // down.png.
                    if (headerRow.Cells[colnum].Controls.Count != 0)
                    {
                        LinkButton lnkButton = (LinkButton)headerRow.Cells[colnum].Controls[1];

                        if (lnkButton.Text == columnName)
                        {
                            //change the color of the column 
                            headerRow.Cells[colnum].BackColor = System.Drawing.ColorTranslator.FromHtml("#2F8CDE");

                            Image img = new Image();
                            img.CssClass = "imgClass";


                            // SortDirection has only these two values, so one of the two image
                            // URLs is always set.
                            if (GridViewSortDirection == SortDirection.Ascending)
                            {
                                img.ImageUrl = "./Images/up.png";

                            }
                            if (GridViewSortDirection == SortDirection.Descending)
                            {
                                img.ImageUrl = "./Images/down.png";

                            }

                            // The image is appended after the controls already in the cell, so it
                            // shows after the sort link.
                            headerRow.Cells[colnum].Controls.Add(img);
                            // Without this flag, each later data row would add one more arrow to
                            // the same header cell.
                            doneColouring2 = 1;

                        }

                    }



                }




            }

        }

        /// <summary>
        /// Handles a header click: it saves the clicked column for RowDataBound, flips the stored
        /// direction and sorts in the new direction. One direction is shared by all columns, so it
        /// flips even when a different column is clicked. After Qty sorts descending, a click on
        /// Item sorts Item ascending.
        /// </summary>
        protected void grdViewOutstanding_Sorting(object sender, GridViewSortEventArgs e)
        {
            string sortExp = e.SortExpression;
            columnName = e.SortExpression;
            ViewState["columnNameO"] = columnName;

            if (GridViewSortDirection == SortDirection.Ascending)
            {
                GridViewSortDirection = SortDirection.Descending;
                SortGridViewOutstanding(sortExp, "DESC");
            }
            else
            {
                GridViewSortDirection = SortDirection.Ascending;
                SortGridViewOutstanding(sortExp, "ASC");
            }
        }

        /// <summary>
        /// Moves to the requested page and rebinds the stored list, so any sort and filter stay
        /// applied. Writing the list back to ViewState stores the same list again.
        /// </summary>
        protected void grdViewOutstanding_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            if (ViewState["lstOutstandingOrders"] != null)
            {
                List<Outstanding> lstoutstanding = (List<Outstanding>)ViewState["lstOutstandingOrders"];
                this.grdViewOutstanding.PageIndex = e.NewPageIndex;
                ViewState["lstOutstandingOrders"] = lstoutstanding;
                grdViewOutstanding.DataSource = lstoutstanding;
                grdViewOutstanding.DataBind();


                //Reset the Filter and values
                ResetFilterAndValueOutstanding();
            }
        }

        /// <summary>
        /// Shared TextChanged handler for every header filter box. The sender's ID picks the
        /// column, and the filter narrows the stored list rather than the full one, so filters on
        /// several columns add up. Emptying a box keeps every row of the current list, so rows
        /// dropped by earlier filters come back only through the remove-filter link. An ID that
        /// matches no branch rebinds the list unchanged.
        /// </summary>
        protected void txtItem_TextChanged(object sender, EventArgs e)
        {

            // The handler acts only for TextBox senders and only when a working list is stored.
            if (sender is TextBox)
            {
                if (ViewState["lstOutstandingOrders"] != null)
                {
                    List<Outstanding> lstoutstandingOrder = (List<Outstanding>)ViewState["lstOutstandingOrders"];


                    TextBox txtBox = (TextBox)sender;
                    if (txtBox.ID == "txtItem")
                    {
                        // Text filters trim and upper-case the input and look for it in the upper-cased
                        // column, and the upper-cased value is what is saved and shown again.
                        lstoutstandingOrder = lstoutstandingOrder.Where(x => x.Item.ToUpper().Contains(txtBox.Text.Trim().ToUpper())).ToList<Outstanding>();
                        // ResetFilterAndValueOutstanding writes this saved text back into the box
                        // after the rebind.
                        ViewState["OItemNo"] = txtBox.Text.Trim().ToUpper();
                    }

                    else if (txtBox.ID == "txtOrder")
                    {
                        // Order numbers are strings matched by substring, so "11" keeps the four
                        // rows of orders 000111 and 000112.
                        lstoutstandingOrder = lstoutstandingOrder.Where(x => x.Order.ToUpper().Contains(txtBox.Text.Trim().ToUpper())).ToList<Outstanding>();
                        ViewState["OOrder"] = txtBox.Text.Trim().ToUpper();


                    }
                    else if (txtBox.ID == "txtLine")
                    {
                        // The comparison comes from the dropdown beside the box. A value other
                        // than the five handled, or text that is not a whole number such as an
                        // emptied box, leaves the list unfiltered, but the choice is still saved.
                        string search = ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeLine")).SelectedItem.Value;
                        int value;
                        // The text is trimmed before parsing, so " 1 " counts as 1.
                        bool isNumber = int.TryParse(txtBox.Text.Trim(), out value);

                        if (search == "=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Line == value).ToList<Outstanding>();

                        }
                        else if (search == ">")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Line > value).ToList<Outstanding>();

                        }
                        else if (search == ">=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Line >= value).ToList<Outstanding>();

                        }
                        else if (search == "<")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Line < value).ToList<Outstanding>();

                        }
                        else if (search == "<=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Line <= value).ToList<Outstanding>();

                        }
                        // The trimmed text is saved rather than the parsed number, so the box
                        // shows what was typed after the rebind.
                        ViewState["OFilterLine"] = search;
                        ViewState["OLine"] = txtBox.Text.Trim();

                    }

                    else if (txtBox.ID == "txtStatus")
                    {
                        // Status works like Line, with its own dropdown and its own ViewState
                        // keys.
                        string search = ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeStatus")).SelectedItem.Value;
                        int value;
                        bool isNumber = int.TryParse(txtBox.Text.Trim(), out value);


                        if (search == "=")
                        {
                            // Example: "=" with "50" keeps Coffee, Sugar and Milk, while "<" with
                            // "50" keeps the four rows with status 20.
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Status == value).ToList<Outstanding>();

                        }
                        else if (search == ">")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Status > value).ToList<Outstanding>();

                        }
                        else if (search == ">=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Status >= value).ToList<Outstanding>();

                        }
                        else if (search == "<")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Status < value).ToList<Outstanding>();

                        }
                        else if (search == "<=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Status <= value).ToList<Outstanding>();

                        }
                        ViewState["OFilterStatus"] = search;
                        ViewState["OStatus"] = txtBox.Text.Trim();

                    }
                    else if (txtBox.ID == "txtToLocation")
                    {
                        // Example: "mel" is upper-cased to "MEL" and keeps the four Melbourne
                        // rows.
                        lstoutstandingOrder = lstoutstandingOrder.Where(x => x.ToLocation.ToUpper().Contains(txtBox.Text.Trim().ToUpper())).ToList<Outstanding>();
                        ViewState["OToLocation"] = txtBox.Text.Trim().ToUpper();

                    }
                    else if (txtBox.ID == "txtQty")
                    {
                        // The quantity is parsed as a decimal, so input such as "2.5" is compared
                        // as it is.
                        string search = ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeQty")).SelectedItem.Value;
                        decimal value;
                        bool isNumber = decimal.TryParse(txtBox.Text.Trim(), out value);

                        if (search == "=")
                        {
                            // Example: ">=" with "2300" keeps the four rows with Qty 2300 or 2500
                            // and drops CocaCola, Green Tea, Biscuit and Wrap.
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Qty == value).ToList<Outstanding>();

                        }
                        else if (search == ">")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Qty > value).ToList<Outstanding>();

                        }
                        else if (search == ">=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Qty >= value).ToList<Outstanding>();

                        }
                        else if (search == "<")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Qty < value).ToList<Outstanding>();

                        }
                        else if (search == "<=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.Qty <= value).ToList<Outstanding>();

                        }
                        ViewState["OFilterQty"] = search;
                        ViewState["OQty"] = txtBox.Text.Trim();

                    }

                    else if (txtBox.ID == "txtLocation")
                    {
                        // Matching is by substring, so "n" keeps the NZ and IND rows, five in all,
                        // but no USA row.
                        lstoutstandingOrder = lstoutstandingOrder.Where(x => x.Location.ToUpper().Contains(txtBox.Text.Trim().ToUpper())).ToList<Outstanding>();
                        ViewState["OLocation"] = txtBox.Text.Trim().ToUpper();

                    }
                    else if (txtBox.ID == "txtAllocQty")
                    {
                        // AllocQty follows the Qty branch, with its own dropdown and its own
                        // ViewState keys.
                        string search = ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeAllocQty")).SelectedItem.Value;
                        decimal value;
                        bool isNumber = decimal.TryParse(txtBox.Text.Trim(), out value);

                        if (search == "=")
                        {
                            // Example: "<" with "200" keeps CocaCola and Coffee (100 each),
                            // Biscuit (10) and Wrap (110).
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.AllocQty == value).ToList<Outstanding>();

                        }
                        else if (search == ">")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.AllocQty > value).ToList<Outstanding>();

                        }
                        else if (search == ">=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.AllocQty >= value).ToList<Outstanding>();

                        }
                        else if (search == "<")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.AllocQty < value).ToList<Outstanding>();

                        }
                        else if (search == "<=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isNumber || x.AllocQty <= value).ToList<Outstanding>();

                        }
                        ViewState["OFilterAllocQty"] = search;
                        ViewState["OAllocQty"] = txtBox.Text.Trim();

                    }
                    else if (txtBox.ID == "txtRegDate")
                    {
                        // The date is parsed in the server culture, and text that does not parse
                        // leaves the list unfiltered.
                        // An "=" match needs the exact time of day, and the rows here have
                        // midnight.
                        string search = ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeRegDate")).SelectedItem.Value;
                        DateTime value;
                        bool isDate = DateTime.TryParse(txtBox.Text.Trim(), out value);

                        if (search == "=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isDate || x.RegDate == value).ToList<Outstanding>();

                        }
                        else if (search == ">")
                        {
                            // Example: if "2014-01-10" is typed, ">" keeps BubbleGum and the two
                            // rows of 2014-01-12, and ">=" also keeps the four rows of 2014-01-10.
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isDate || x.RegDate > value).ToList<Outstanding>();

                        }
                        else if (search == ">=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isDate || x.RegDate >= value).ToList<Outstanding>();

                        }
                        else if (search == "<")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isDate || x.RegDate < value).ToList<Outstanding>();

                        }
                        else if (search == "<=")
                        {
                            lstoutstandingOrder = lstoutstandingOrder.Where(x => !isDate || x.RegDate <= value).ToList<Outstanding>();

                        }
                        // The comparison and the text are saved per column, so a later filter on
                        // another column also restores this column's inputs.
                        ViewState["OFilterRegDate"] = search;
                        ViewState["ORegDate"] = txtBox.Text.Trim();

                    }

                    // The narrowed list replaces the working list, so the next sort, page change
                    // or filter starts from it.
                    ViewState["lstOutstandingOrders"] = lstoutstandingOrder;

                    grdViewOutstanding.DataSource = lstoutstandingOrder;
                    // Binding rebuilds the header row, so the saved inputs have to be written back
                    // in the next step.
                    grdViewOutstanding.DataBind();


                    //Reset the Filter and values
                    ResetFilterAndValueOutstanding();
                }
            }
        }

        /// <summary>
        /// Writes the saved filter inputs back into the header controls after a rebind, because the
        /// rebuilt header row comes from its template with default values. Each key is restored
        /// only if it has been saved, so a column never filtered keeps its template defaults. It
        /// looks up controls in grdViewOutstanding.HeaderRow, so it must run after DataBind.
        /// </summary>
        protected void ResetFilterAndValueOutstanding()
        {
            //Reset the Values
            if (ViewState["OItemNo"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtItem")).Text = ViewState["OItemNo"].ToString().ToUpper();
            }

            if (ViewState["OOrder"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtOrder")).Text = ViewState["OOrder"].ToString().ToUpper();

            }
            if (ViewState["OFilterLine"] != null)
            {
                // Selects the item whose text equals the saved choice and clears all the others,
                // so one comparison shows as selected. The saved choice came from
                // SelectedItem.Value, so the match relies on items whose text and value are the
                // same.
                foreach (ListItem list in ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeLine")).Items)
                {
                    if (list.Text == ViewState["OFilterLine"].ToString())
                        list.Selected = true;
                    else
                        list.Selected = false;
                }

            }
            // Numeric and date boxes get back the raw text that was saved, not a reformatted
            // number.
            if (ViewState["OLine"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtLine")).Text = ViewState["OLine"].ToString();

            }

            
            if (ViewState["OFilterStatus"] != null)
            {
                foreach (ListItem list in ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeStatus")).Items)
                {
                    if (list.Text == ViewState["OFilterStatus"].ToString())
                        list.Selected = true;
                    else
                        list.Selected = false;
                }

            }
            if (ViewState["OStatus"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtStatus")).Text = ViewState["OStatus"].ToString();

            }
            if (ViewState["OLocation"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtLocation")).Text = ViewState["OLocation"].ToString();

            }
            if (ViewState["OToLocation"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtToLocation")).Text = ViewState["OToLocation"].ToString();

            }
            if (ViewState["OFilterQty"] != null)
            {
                foreach (ListItem list in ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeQty")).Items)
                {
                    if (list.Text == ViewState["OFilterQty"].ToString())
                        list.Selected = true;
                    else
                        list.Selected = false;
                }

            }
            if (ViewState["OQty"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtQty")).Text = ViewState["OQty"].ToString();

            }
            if (ViewState["OFilterAllocQty"] != null)
            {
                foreach (ListItem list in ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeAllocQty")).Items)
                {
                    if (list.Text == ViewState["OFilterAllocQty"].ToString())
                        list.Selected = true;
                    else
                        list.Selected = false;
                }

            }
            if (ViewState["OAllocQty"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtAllocQty")).Text = ViewState["OAllocQty"].ToString();

            }
            if (ViewState["OFilterRegDate"] != null)
            {
                foreach (ListItem list in ((DropDownList)grdViewOutstanding.HeaderRow.FindControl("ddlFilterTypeRegDate")).Items)
                {
                    if (list.Text == ViewState["OFilterRegDate"].ToString())
                        list.Selected = true;
                    else
                        list.Selected = false;
                }

            }
            if (ViewState["ORegDate"] != null)
            {
                ((TextBox)grdViewOutstanding.HeaderRow.FindControl("txtRegDate")).Text = ViewState["ORegDate"].ToString();

            }
        }


        /// <summary>
        /// Clears every saved filter key and reloads the eight rows in their built-in order,
        /// dropping any sort or filter on the working list. The null checks only skip keys that are
        /// already empty. GridViewSortDirection and columnNameO are not reset, so the header keeps
        /// marking the last sorted column and the next click continues the direction toggle.
        /// </summary>
        protected void lbRemoveFilterOutstanding_Click(object sender, EventArgs e)
        {
            //Remove the Viewstate values
            if (ViewState["OItemNo"] != null)
                ViewState["OItemNo"] = null;

            if (ViewState["OOrder"] != null)
                ViewState["OOrder"] = null;

            if (ViewState["OFilterLine"] != null)
                ViewState["OFilterLine"] = null;
            if (ViewState["OLine"] != null)
                ViewState["OLine"] = null;

           

            if (ViewState["OFilterStatus"] != null)
                ViewState["OFilterStatus"] = null;
            if (ViewState["OStatus"] != null)
                ViewState["OStatus"] = null;

            if (ViewState["OLocation"] != null)
                ViewState["OLocation"] = null;

            if (ViewState["OToLocation"] != null)
                ViewState["OToLocation"] = null;

            if (ViewState["OFilterQty"] != null)
                ViewState["OFilterQty"] = null;
            if (ViewState["OQty"] != null)
                ViewState["OQty"] = null;

            if (ViewState["OFilterAllocQty"] != null)
                ViewState["OFilterAllocQty"] = null;
            if (ViewState["OAllocQty"] != null)
                ViewState["OAllocQty"] = null;

            if (ViewState["OFilterRegDate"] != null)
                ViewState["OFilterRegDate"] = null;
            if (ViewState["ORegDate"] != null)
                ViewState["ORegDate"] = null;


            Outstanding O = new Outstanding();
            List<Outstanding> lstOutstandingOrder = new List<Outstanding>();
            // GetOutstanding's list is used as built, without the RegDate ordering applied on
            // first load.
            lstOutstandingOrder = O.GetOutstanding();


            grdViewOutstanding.DataSource = lstOutstandingOrder;
            // ResetFilterAndValueOutstanding is not called after this bind, and the saved keys are
            // all null anyway, so the header boxes show their template defaults.
            grdViewOutstanding.DataBind();

            // Storing the full list makes it the new base for later sorts, page changes and
            // filters.
            ViewState["lstOutstandingOrders"] = lstOutstandingOrder;

        }
    }
}
