/*
 * Pairs each tab with a panel and shows only the selected tab's panel. When a tab becomes
 * selected, the previous tab is deselected and its panel is hidden. Hiding or showing the manager
 * hides or shows all tabs and the current panel. The current panel's Enabled follows its tab's
 * Enabled.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Version2_0.Components;

namespace Version2_0 {
	public class TabManager: Control {
		/// <summary>
		/// Forwards a tab's selection change as OnTabSelect with the pair, but only when the tab
		/// becomes selected.
		/// </summary>
		class TAB_PANEL
		{
			public ZTab tab;
			public Panel panel;

			public delegate void TabPanelHandler(TAB_PANEL tb);
			public event TabPanelHandler OnTabSelect;

			public TAB_PANEL(ZTab t, Panel p) {
				tab = t;
				panel = p;
				t.OnSelectChanged+=new EventHandler(t_OnSelectChanged);
			}

			private void t_OnSelectChanged(object sender,EventArgs e) {
				if (((ZTab)sender).Selected)
					if (this.OnTabSelect!=null)
						OnTabSelect(this);
			}
		}
		private ArrayList tabPanels = new ArrayList();
		private TAB_PANEL current;

		public TabManager()
		{
		}

		public void AddTab(ZTab t, Panel p) {
			TAB_PANEL tp = new TAB_PANEL(t,p);
			tabPanels.Add(tp);
			// The first pair added becomes current and visible, and every later pair starts hidden
			// and unselected.
			if (current == null) {
				t.Selected = true;
				p.Visible = true;
				current = tp;
			} else {
				t.Selected = false;
				p.Visible = false;
			}
			tp.OnTabSelect+=new TAB_PANEL.TabPanelHandler(tp_OnTabSelect);
			t.EnabledChanged+=new EventHandler(t_EnabledChanged);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (this.Visible) {
				for (int i = 0; i < tabPanels.Count; i++)
					((TAB_PANEL)tabPanels[i]).tab.Visible = true;
				current.panel.Visible = true;
			}
			else {
				for (int i = 0; i < tabPanels.Count; i++)
					((TAB_PANEL)tabPanels[i]).tab.Visible = false;
				current.panel.Visible = false;
			}
			base.OnVisibleChanged (e);
		}


		private void tp_OnTabSelect(TAB_PANEL tb) {
			if (tb == current)
				tb.tab.Selected = true;
			else {
				// The previous pair is updated before current is reassigned, since current is the
				// only reference to it.
				current.panel.Visible = false;
				current.tab.Selected = false;
				tb.panel.Visible = true;
				current = tb;
			}
		}

		private void t_EnabledChanged(object sender, EventArgs e) {
			// Only the current tab's Enabled changes reach its panel, and other panels keep their
			// Enabled value when they become current.
			if (current.tab == sender)
				current.panel.Enabled = current.tab.Enabled;
		}
	}


}
