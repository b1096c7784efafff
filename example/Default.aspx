<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Assembly="Fensarix.WebUI.UltraWebGrid.v10.3" Namespace="Infragistics.WebUI.UltraWebGrid" TagPrefix="igtbl" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("ID", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add(1, "Chai", 18m);
			table.Rows.Add(2, "Chang", 19m);
			table.Rows.Add(3, "Aniseed Syrup", 10m);
			table.Rows.Add(4, "Tofu", 23.25m);
			table.Rows.Add(5, "Konbu", 6m);
			UltraWebGrid1.DataSource = table;
			UltraWebGrid1.DataBind();
		}
	}
</script>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
	<title>UltraWebGrid example</title>
</head>
<body>
	<form id="form1" runat="server">
		<igtbl:UltraWebGrid ID="UltraWebGrid1" runat="server" Width="500px" DataKeyField="ID">
			<DisplayLayout AutoGenerateColumns="True" AllowSortingDefault="Yes" HeaderClickActionDefault="SortSingle" ColFootersVisibleDefault="Yes">
				<Pager AllowPaging="True" PageSize="3" />
			</DisplayLayout>
		</igtbl:UltraWebGrid>
	</form>
</body>
</html>
