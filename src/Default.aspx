<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="GridViewWithFilter.UI._Default" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Outstanding Orders</title>
    <link id="Link1" runat="server" rel="stylesheet" type="text/css" href="~/Styles/Site.css" />
</head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="scriptManager" runat="server" />
        <asp:UpdatePanel ID="upnlOutstanding" runat="server" UpdateMode="Conditional">
            <ContentTemplate>
                <asp:LinkButton ID="lbRemoveFilterOutstanding" runat="server" Text="Remove Filter" OnClick="lbRemoveFilterOutstanding_Click" />
                <asp:GridView ID="grdViewOutstanding" runat="server" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true" PageSize="5"
                    ShowHeaderWhenEmpty="true" OnSorting="grdViewOutstanding_Sorting" OnPageIndexChanging="grdViewOutstanding_PageIndexChanging"
                    OnRowDataBound="grdViewOutstanding_RowDataBound">
                    <Columns>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkItem" runat="server" Text="Item" CommandName="Sort" CommandArgument="Item" /><br />
                                <asp:TextBox ID="txtItem" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("Item") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkOrder" runat="server" Text="Order" CommandName="Sort" CommandArgument="Order" /><br />
                                <asp:TextBox ID="txtOrder" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("Order") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkLine" runat="server" Text="Line" CommandName="Sort" CommandArgument="Line" /><br />
                                <asp:DropDownList ID="ddlFilterTypeLine" runat="server">
                                    <asp:ListItem Text="=" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                                </asp:DropDownList>
                                <asp:TextBox ID="txtLine" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("Line") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkStatus" runat="server" Text="Status" CommandName="Sort" CommandArgument="Status" /><br />
                                <asp:DropDownList ID="ddlFilterTypeStatus" runat="server">
                                    <asp:ListItem Text="=" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                                </asp:DropDownList>
                                <asp:TextBox ID="txtStatus" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("Status") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkToLocation" runat="server" Text="ToLocation" CommandName="Sort" CommandArgument="ToLocation" /><br />
                                <asp:TextBox ID="txtToLocation" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("ToLocation") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkQty" runat="server" Text="Qty" CommandName="Sort" CommandArgument="Qty" /><br />
                                <asp:DropDownList ID="ddlFilterTypeQty" runat="server">
                                    <asp:ListItem Text="=" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                                </asp:DropDownList>
                                <asp:TextBox ID="txtQty" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("Qty") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkRegDate" runat="server" Text="RegDate" CommandName="Sort" CommandArgument="RegDate" /><br />
                                <asp:DropDownList ID="ddlFilterTypeRegDate" runat="server">
                                    <asp:ListItem Text="=" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                                </asp:DropDownList>
                                <asp:TextBox ID="txtRegDate" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("RegDate", "{0:yyyy-MM-dd}") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkLocation" runat="server" Text="Location" CommandName="Sort" CommandArgument="Location" /><br />
                                <asp:TextBox ID="txtLocation" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("Location") %></ItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:LinkButton ID="lnkAllocQty" runat="server" Text="AllocQty" CommandName="Sort" CommandArgument="AllocQty" /><br />
                                <asp:DropDownList ID="ddlFilterTypeAllocQty" runat="server">
                                    <asp:ListItem Text="=" /><asp:ListItem Text="&gt;" /><asp:ListItem Text="&gt;=" /><asp:ListItem Text="&lt;" /><asp:ListItem Text="&lt;=" />
                                </asp:DropDownList>
                                <asp:TextBox ID="txtAllocQty" runat="server" AutoPostBack="true" OnTextChanged="txtItem_TextChanged" />
                            </HeaderTemplate>
                            <ItemTemplate><%# Eval("AllocQty") %></ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
