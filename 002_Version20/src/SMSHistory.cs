/*
 * Shows the SmsOut table of a CellData in a read-only grid whose single table style maps four
 * columns, From, To, Message and Time, by name. The constructor runs the designer setup first and
 * then hands the grid a DataView over the live table, so rows added to or removed from the table
 * later show up in the grid.
 */
namespace Version2_0
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// Read-only list of the sent SMS messages, bound to the SmsOut table so it follows each
	/// refresh.
	/// </summary>
	public class SMSHistory : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn colFrom;
		private System.Windows.Forms.DataGridTextBoxColumn colTo;
		private System.Windows.Forms.DataGridTextBoxColumn colMessage;
		private System.Windows.Forms.DataGridTextBoxColumn colTime;

		public SMSHistory(CellData cellData)
		{
			InitializeComponent();

			// A view that allows no new rows: Mono's read-only DataGrid fails on focus when it is
			// empty but its list allows new rows.
			DataView v = new DataView(cellData.SmsOut);
			v.AllowNew = v.AllowEdit = v.AllowDelete = false;
			// The table style only applies when its MappingName, SmsOut, matches the name of the
			// table behind the view; otherwise the grid falls back to default columns.
			dataGrid1.DataSource = v;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.colFrom = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colTo = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colMessage = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colTime = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.colFrom,
																												  this.colTo,
																												  this.colMessage,
																												  this.colTime});
			this.dataGridTableStyle1.MappingName = "SmsOut";
			this.dataGridTableStyle1.ReadOnly = true;
			// 
			// colFrom
			// 
			this.colFrom.HeaderText = "From";
			this.colFrom.MappingName = "From";
			this.colFrom.Width = 90;
			// 
			// colTo
			// 
			this.colTo.HeaderText = "To";
			this.colTo.MappingName = "To";
			this.colTo.Width = 90;
			// 
			// colMessage
			// 
			this.colMessage.HeaderText = "Message";
			this.colMessage.MappingName = "Message";
			this.colMessage.Width = 200;
			// 
			// colTime
			// 
			this.colTime.HeaderText = "Time";
			this.colTime.MappingName = "Time";
			this.colTime.Width = 110;
			// 
			// SMSHistory
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(540, 260);
			this.Controls.Add(this.dataGrid1);
			this.Name = "SMSHistory";
			this.Text = "SMS History";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
