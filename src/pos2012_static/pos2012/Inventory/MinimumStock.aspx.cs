/*
 * Serves the minimum-stock inventory page. During init it labels the page's controls from a
 * language XML file. On load it checks that the staff, role and language IDs are in the request,
 * passes them and the configured shop ID to client script as a JSON object, and fills the
 * inventory drop-down. On the first load it also stores in session an export table whose column
 * headers are the translated group-4 label texts, and the export button writes that table out as
 * CSV. Translate must run in OnInit before Page_Load, because the export headers are read from
 * labels it fills.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text;
using System.IO;

using POSMySQL.POSControl;
using MySqlConnector;
using ClsWebInventory;
using pRoMiSeLanguage;
using InventoryStockCount;

public partial class Inventory_MinimumStock : System.Web.UI.Page
{

    protected CDBUtil dbUtil = new CDBUtil();
    protected MySqlConnection conn = new MySqlConnection();
    protected ProductLevel productLevel = new ProductLevel();

    /// <summary>
    /// Language used by Translate; stays 1 when the request has no LangID.
    /// </summary>
    int langId = 1;
    String dbShopId = "0";
    /// <summary>
    /// Fallback inventory for BindInv; stays 1 when the DBShopID setting is missing or not an
    /// integer, because that parse error is swallowed.
    /// </summary>
    int defaultInv = 1 ;
	String resultText = "";
    int staffRole;
    int staffId;

    protected void Page_Load(object sender, EventArgs e)
    {
        // All three IDs must be present; if any is missing, the visitor is sent to the login page
        // and nothing else runs.
        if (Request.Params.Get("StaffID") != null && Request.Params.Get("StaffRoleID") != null && Request.Params.Get("LangID") != null)
        {
            #region DB Shop ID

            try
            {
                dbShopId = System.Configuration.ConfigurationSettings.AppSettings["DBShopID"];

                defaultInv = Int32.Parse(dbShopId);
            }
            catch (Exception err)
            {

            }

            #endregion

            #region init

            try
            {
                conn = dbUtil.EstablishConnection();
                 
                // A non-numeric ID throws here, which skips the script block and is only logged;
                // the page still goes on to bind the drop-down.
                staffId = Int32.Parse(Request.Params.Get("StaffID"));
                staffRole = Int32.Parse(Request.Params.Get("StaffRoleID"));
                langId = Int32.Parse(Request.Params.Get("LangID"));

                StringBuilder varJson = new StringBuilder();
                varJson.Append("{");
                varJson.Append("\"staffId\":" + staffId);
                varJson.Append(",\"staffRole\":" + staffRole);
                // dbShopId is appended unquoted, so the JSON is valid only while the setting is
                // numeric; for example, 3 yields
                // {"staffId":5,"staffRole":2,"dbShopId":3,"langId":1}.
                varJson.Append(",\"dbShopId\":" + dbShopId);
                varJson.Append(",\"langId\":" + langId);
                varJson.Append("}");

                require_var.InnerHtml = "<script type=\"text/javascript\"> require_var = " + varJson.ToString()+ "</script>";
            }
            catch (Exception err)
            {
                LoggingErrorMessage.LoggingErrorMessage.WriteErrorLog(Server.MapPath("../LogFiles") + Path.DirectorySeparatorChar, "MinimumStock", "PageLoad", err.ToString());
            
            }

            #endregion

            // Binding and building the export table happen only on first load, so postbacks don't
            // add the drop-down items a second time.
            if (!IsPostBack)
            {


                BindInv();
                CreateDataTableExcel();

            }
            conn.Close();
        }
        else
        {
            Response.Redirect("../Login.aspx");
        }
    }

    protected void CreateDataTableExcel()
    {
        DataTable dtExport = new DataTable();
        // Headers come from the group-4 labels, which Translate has already set in OnInit, so the
        // exported file uses the page language.
        dtExport.Columns.Add(lbl_4_1.Text);
        dtExport.Columns.Add(lbl_4_2.Text);
        dtExport.Columns.Add(lbl_4_3.Text);
        dtExport.Columns.Add(lbl_4_4.Text);
        dtExport.Columns.Add(lbl_4_5.Text);
        dtExport.Columns.Add(lbl_4_6.Text);
        Session["dtExport"] = dtExport;
    }

    protected void ExportExcelClick(object sender, EventArgs e)
    {
        // Null if the session no longer holds the table stored on first load.
        DataTable dtExport = (DataTable)Session["dtExport"];
        
        ExportDataTableToCSV.ExportDataToCSV(dtExport, "minimum stock");

    }

    protected void BindInv()
    {

        // Inventories visible to the staff role; when none come back, the single product level for
        // defaultInv is listed instead, so the drop-down still gets one entry.
        List<Shop_Data> listInventory = Shops.GetInventoryViewForStock(dbUtil, conn, Int32.Parse(Request.Params.Get("StaffRoleID")));

        if (listInventory.Count > 0)
        {
            for (int i = 0; i <= listInventory.Count - 1; i++)
            {

                ListItem li = new ListItem();

                li.Text = listInventory[i].ProductLevelName;
                li.Value = listInventory[i].ProductLevelID.ToString();
                ddlInv.Items.Add(li);

            }
        }
        else
        {
            ProductLevel productL = new ProductLevel();
            productL.GetProductLevel(conn, defaultInv);

            ListItem li = new ListItem();

            li.Text = productL.ProductLevelName;
            li.Value = productL.ProductLevelId.ToString();
            ddlInv.Items.Add(li);
        }

    }
   
    #region Translate
    protected void Translate()
    {
        string fileName = "Language_03.xml";

        string path = Request.PhysicalApplicationPath;

        path = path + @"\Resources\" + fileName;

        // Group 1 of screen 20007 in the chosen language; the other three calls differ only in
        // group number and label prefix.
        List<Language_Data> llang = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20007, 1, -1, langId, path);
        int i = 1;
        foreach (Language_Data l in llang)
        {
            try
            {

                Label lbl = (Label)this.FindControl("lbl_1_" + i);

                lbl.Text = l.Lang;

                // i advances only after a label is set; if lbl_1_3 is missing, FindControl returns
                // null and the assignment throws, so the 3rd and every later text retry lbl_1_3
                // and are dropped.
                i++;
            }
            catch
            {

            }

        }

        llang = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20007, 2, -1, langId, path);
        i = 1;
        foreach (Language_Data l in llang)
        {
            try
            {

                Label lbl = (Label)this.FindControl("lbl_2_" + i);

                lbl.Text = l.Lang;

                i++;
            }
            catch
            {

            }

        }

        llang = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20007, 3, -1, langId, path);
        i = 1;
        foreach (Language_Data l in llang)
        {
            try
            {

                Label lbl = (Label)this.FindControl("lbl_3_" + i);

                lbl.Text = l.Lang;

                i++;
            }
            catch
            {

            }

        }

        llang = pRoMiSeLanguage.pRoMiSeLanguage.ListLangInfo(20007, 4, -1, langId, path);
        i = 1;
        foreach (Language_Data l in llang)
        {
            try
            {

                Label lbl = (Label)this.FindControl("lbl_4_" + i);

                lbl.Text = l.Lang;

                i++;
            }
            catch
            {

            }

        }
        #endregion

    }

    protected override void OnInit(EventArgs e)
    {
        if (Request.Params.Get("LangID") != null)
        {
            // Parsed here as well as in Page_Load because init runs first and Translate needs the
            // language.
            langId = Int32.Parse(Request.Params.Get("LangID"));
        }
        
        Translate();
    }
}
