/*
 * Manages saved IP configurations per network adapter, switches between them, and keeps a tray
 * icon and menu. The constructor loads the saved Network, subscribes to IPUtility's change and
 * message events, and starts a ten-second timer that polls adapter data. A switch starts from
 * btnChange_Click or the tray menu through IPUtility.Instance.Start. Results come back through
 * IPUtility_IPChangedHandler and IPUtility_MsgHandler, which run ipChanged or bindListBox on the
 * form's thread. bindListBox needs cmbType filled, which happens in initControl on Load or on the
 * first tray popup.
 */
using Dalledor.Software.IPSwitch.Help;

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;
using System.IO;
using System.Diagnostics;

namespace Dalledor.Software.IPSwitch {
	/// <summary>
	/// MainForm 的摘要说明。
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form {
		/// <summary>
		/// Saved configuration loaded once in the constructor; its IPList feeds both the list view
		/// and the tray menu, and Save writes edits back.
		/// </summary>
		private Network _CurrentIPNetwork;

		/// <summary>
		/// Filled by initControl; these same objects become cmbType's items, so changing one
		/// changes what the combo holds.
		/// </summary>
		private List<IPEntity> _networkAdapterNameList;
		private Timer _timer;

		public MainForm() {
		//
		// Windows Form 设计器支持所必需的
		//
			InitializeComponent();

			_CurrentIPNetwork=new Network();
			// Loaded before the event handlers are attached, because IPUtility_IPChangedHandler
			// calls ChangeLocalArea on this object.
			_CurrentIPNetwork.Load();

			IPUtility.Instance.IPChangedHandler += new IPUtility.IPChangedEventHandler(IPUtility_IPChangedHandler);
			IPUtility.Instance.MsgHandler+=new IPUtility.MessageEventHandler(IPUtility_MsgHandler);
			// The handlers Invoke on this form, which with -m is never shown, so its handle is made here.
			CreateHandle();

			IPAdapterController.GetIPAddressInfo();

			//start check ip
			_timer = new Timer();
				// 10000 ms, so adapter data is read every ten seconds.
				_timer.Interval=10000;
				_timer.Tick+=new EventHandler(Timer_Tick);
				_timer.Start();

			//check network
			_networkConnected=NetworkConnected;
			// The tab at index 1 (the proxy list) is taken out of the tab control, so only the IP
			// list tab is shown.
			tabMain.TabPages.RemoveAt(1);

		}

		[DllImport("wininet.dll")]
		private extern static bool InternetGetConnectedState(out int connectionDescription,int reservedValue);

		/// <summary>
		/// True when InternetGetConnectedState reports a connection; the description flags it
		/// returns are not looked at.
		/// </summary>
		public static bool NetworkConnected { 
			get {
			  int desc;
				return InternetGetConnectedState(out desc,0);
			}
		}
		private bool _networkConnected=true;

		private void Timer_Tick(object sender,EventArgs e) {
			// While IPUtility is still switching, the tick does nothing.
			if(IPUtility.Instance.Status==IPSwitchStates.Starting) {
				//on switching ip,do nothing.
				return;
			}
			// Combo item object; assigning its IP below changes what bindListBox shows in the
			// status bar. With no adapter selected it is null, and the resulting exception is
			// caught and written to the console.
			IPEntity curType=cmbType.SelectedItem as IPEntity;
			try {
				List<IPEntity> list=IPAdapterController.GetIPAddressInfo();
				if(list.Count<1) {
					return;
				}
				foreach(IPEntity adapter in list) {
					// Only the selected adapter's entry with a non-empty IP is used; the break
					// after it ends the loop whether or not the IP changed.
					if(adapter.MACAddress!=curType.MACAddress||string.IsNullOrEmpty(adapter.IP)) {
						continue;
					}
						if(adapter.IP!=curType.IP) {
							curType.IP=adapter.IP;
							IPEntity currentIP=_CurrentIPNetwork.IPList.Find(delegate(IPEntity ip) {
								return ip.MACAddress==adapter.MACAddress&&ip.IP==adapter.IP;
							});
							if(currentIP==null)
								break;
							_CurrentIPNetwork.ChangeLocalArea(currentIP);
							
							//refresh list
							bindListBox();
							string dns=adapter.DNS1;
							if(!string.IsNullOrEmpty(adapter.DNS2))
								dns+=","+adapter.DNS2;
							string tip=string.Format("IP地址：{0}\r\nDNS：{1}",adapter.IP,dns);
							ShowNotifyTip("IP地址变更",tip);
						}
                        break;
				}
			}
			catch(Exception ex) {
				Console.WriteLine(ex.Message);
			}
		}

		private void ShowNotifyTip(string title,string text) {
			notify.ShowBalloonTip(20,title,text,ToolTipIcon.Info);
		}

		/// <summary>
		/// ChangeLocalArea runs on the raising thread; Invoke then runs ipChanged on the form's
		/// thread and waits for it to finish.
		/// </summary>
		private void IPUtility_IPChangedHandler(object sender,IPEntity ip) {
			_CurrentIPNetwork.ChangeLocalArea(ip);

			reBindListbox reBind=new reBindListbox(ipChanged);
			Invoke(reBind);
		}
		delegate void reBindListbox();

		/// <summary>
		/// Copies the new current IP into the selected combo item so the status text written by
		/// bindListBox shows it.
		/// </summary>
		private void ipChanged() {
			IPEntity curType=cmbType.SelectedItem as IPEntity;
			curType.IP=_CurrentIPNetwork.CurrentIPEntity.IP;

			bindListBox();
		}
		private void IPUtility_MsgHandler(object sender,string message) {
			tssl_Msg.Text=message;
			// A message once the switch has stopped tells of a failure: the list is bound again, so
			// that the controls btnChange_Click disabled can be used.
			if(IPUtility.Instance.Status==IPSwitchStates.Stopped)
				BeginInvoke(new reBindListbox(bindListBox));
		}
		#region//Button
		/// <summary>
		/// The entry is removed by reference from IPList and saved at once.
		/// </summary>
		private void btnDel_Click(object sender,EventArgs e) {
			if(listIP.SelectedItems.Count==0) {
				return;
			}
			IPListViewItem item=listIP.SelectedItems[0] as IPListViewItem;
			_CurrentIPNetwork.IPList.Remove(item.IPEntity);

			_CurrentIPNetwork.Save();

			bindListBox();
		}
		/// <summary>
		/// With nothing selected, SelectedItems[0] throws and the message box shows it. The
		/// controls disabled here stay off until bindListBox runs again.
		/// </summary>
		private void btnChange_Click(object sender,EventArgs e) {
			try {
				IPListViewItem item=listIP.SelectedItems[0] as IPListViewItem;
				btnChange.Enabled=listIP.Enabled=false;
				btnDel.Enabled=btnUpdate.Enabled=false;

				IPUtility.Instance.Start(item.IPEntity);
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region//Form


		/// <summary>
		/// Set at the start of initControl so contextNotify_Popup runs initialization only once.
		/// </summary>
		bool _isInit=false;
		private void initControl() {

			_isInit=true;

			cmbType.Items.Clear();

			_networkAdapterNameList=IPAdapterController.GetIPAddressInfo();
			cmbType.DisplayMember="NetworkAdapter";
			cmbType.ValueMember="MACAddress";
			foreach(IPEntity t in _networkAdapterNameList) {
				cmbType.Items.Add(t);
			}
			// With no adapters the combo stays empty and bindListBox returns without touching the
			// list.
			if(_networkAdapterNameList.Count>0) {
				cmbType.SelectedIndex=0;
			}
			this.Text="IP转换器 "+IPUtility.IPSWITCH_VERSION;
			bindListBox();

			// The prompt is offered only when the selected adapter has no entries and the user has
			// not turned the tip off.
			if(listIP.Items.Count<1&&!_CurrentIPNetwork.NoLocalConnTip)
				showAddLocalConn();

			try {
				// ViewStats gets true only on first use; UseCount goes from 0 to 1 and no further.
				// Any exception is ignored.
				IPUtility.Instance.ViewStats(_CurrentIPNetwork.UseCount<1);
				if(_CurrentIPNetwork.UseCount<1)
					_CurrentIPNetwork.UseCount++;
			} catch {}
		}

		private void MainForm_Load(object sender,EventArgs e) {
			//1.获得现有IP信息。
			initControl();
		}
		private void showAddLocalConn() {
			string tip="您还没有进行任何的IP配置,\n现在就将当前的本地连接添加到新配置中吗?";
			ShowCheckedDialogFrm frm=new ShowCheckedDialogFrm("NoLocalConnTip",tip);
			if(frm.ShowDialog()==DialogResult.Yes) {
				// A clone is edited, so the dialog cannot alter the combo item.
				IPEntity ip=((IPEntity)cmbType.SelectedItem).Clone() as IPEntity;
				EditIPFrm editfrm=new EditIPFrm(ip,_CurrentIPNetwork);
				if(editfrm.ShowDialog()!=DialogResult.OK)
					return;
				bindListBox();
			}
			// Reached after the Yes path only when the edit dialog returns OK; a cancelled edit
			// returns before NoTip is saved.
			_CurrentIPNetwork.NoLocalConnTip=frm.NoTip;
			_CurrentIPNetwork.Save();
		}

		/// <summary>
		/// Rebuilds listIP from IPList and turns listIP, btnDel and btnUpdate back on.
		/// </summary>
		private void bindListBox() {
			if(cmbType.Items.Count==0)
				return;
			IPEntity iptype=cmbType.SelectedItem as IPEntity;
			listIP.Enabled=true;
			btnDel.Enabled=btnUpdate.Enabled=true;
			listIP.Items.Clear();
			List<IPEntity> networkAdapters=IPUtility.Instance.GetNetworkAdapterList();
			IPEntity cur=cmbType.SelectedItem as IPEntity;
			for(int j=0;j<_CurrentIPNetwork.IPList.Count;j++) {
				IPEntity curIP=_CurrentIPNetwork.IPList[j];
				IPListViewItem item=null;
				// Entries with a MAC are listed only under their own adapter. Entries without one
				// are listed under the selected adapter when its NetworkName matches, and given its
				// MAC in memory. Nothing is saved here.
				if(!string.IsNullOrEmpty(curIP.MACAddress)) {
					if(curIP.MACAddress==cur.MACAddress) {
						item=new IPListViewItem(curIP);
					}
				}
				else {
					foreach(IPEntity v in networkAdapters) {
						if(curIP.NetworkName==v.NetworkName&&v.MACAddress==cur.MACAddress) {
							curIP.MACAddress=v.MACAddress;
							curIP.NetworkAdapter=cur.NetworkAdapter;
							item=new IPListViewItem(curIP);
							break;
						}
					}
				}
				if(item==null)
					continue;
				listIP.Items.Add(item);
			}

			tssl_CurrentIP.Text=string.Format("当前IP地址:{0}",iptype.IP);
		}

		/// <summary>
		/// 在退出程序时调用。
		/// </summary>
		private void mi_Exit_Click(object sender,EventArgs e) {
			// The tray icon is hidden first so it does not remain after the process ends.
			notify.Visible=false;
			Close();
			this.Dispose();
			Application.Exit();
		}

		private void MainForm_Closed(object sender,EventArgs e) {
			Hide();
		}

		private void mi_Open_Click(object sender,EventArgs e) {
			Show();
		}

		/// <summary>
		/// When MinNotify is set, closing hides the form to the tray instead. The exit handlers
		/// still end the program, because Application.Exit follows the cancelled Close.
		/// </summary>
		private void MainForm_Closing(object sender,System.ComponentModel.CancelEventArgs e) {
			//判断是否最小化窗体。
			if(_CurrentIPNetwork==null||!_CurrentIPNetwork.MinNotify)
				return;
			e.Cancel=true;
			//最小化窗体
			Hide();
		}
		private void listIP_SelectedIndexChanged(object sender,EventArgs e) {
			if(listIP.SelectedItems.Count> 0) {
				IPListViewItem item=listIP.SelectedItems[0] as IPListViewItem;
				// An entry already in the Started state cannot be switched to again.
				btnChange.Enabled=(item.IPEntity.State!=IPSwitchStates.Started);
				btnUpdate.Enabled=btnDel.Enabled=true;
			}
			else {
				btnUpdate.Enabled=btnDel.Enabled=btnChange.Enabled=false;
			}
		}

		private void listIP_ItemCheck(object sender,ItemCheckEventArgs e) {
			if(e.NewValue==CheckState.Checked) {
				//加粗
				IPListViewItem item=listIP.Items[e.Index] as IPListViewItem;
				if(item!=null) {
					item.MakeBold(true);
					// Each Checked=false set in UncheckAllOtherItems raises ItemCheck again as
					// Unchecked, which removes that item's bold.
					UncheckAllOtherItems(item);
				}
			}
			else if(e.NewValue==CheckState.Unchecked) {
				IPListViewItem item=listIP.Items[e.Index] as IPListViewItem;
				if(item!=null) {
					item.MakeBold(false);
				}
			}
		}
		private void UncheckAllOtherItems(IPListViewItem checkedItem) {
			foreach(IPListViewItem item in listIP.Items) {
				if(item==checkedItem)
					continue;
				if(item.Checked) 
					item.Checked=false;
			}
		}
		private void contextNotify_Popup(object sender,EventArgs e) {

			try {
				contextNotify.MenuItems.Clear();
				// If the tray menu opens before Load has run, initialization runs here so cmbType
				// and the list exist.
				if(!_isInit) {
				MainForm_Load(null,null);
				}
				for(int j=0;j<_CurrentIPNetwork.IPList.Count;j++) {
					// Only entries belonging to the selected adapter's MAC appear in the tray
					// menu.
					if(_CurrentIPNetwork.IPList[j].MACAddress!=(cmbType.SelectedItem as IPEntity).MACAddress)
						continue;
					IPListMenuItem item=new IPListMenuItem(_CurrentIPNetwork.IPList[j],new EventHandler(ContextMenuIPConvert_Clicked));

					contextNotify.MenuItems.Add(item);
					//如果有激活状态的ip，即选中。
					item.Checked=item.IPEntity.State==IPSwitchStates.Started;
				}
				// The separator is added only when at least one IP item precedes it.
				if(contextNotify.MenuItems.Count>0)
					contextNotify.MenuItems.Add(new MenuItem("-"));

				contextNotify.MenuItems.Add(new MenuItem("打开",new EventHandler(mi_Open_Click)));
				contextNotify.MenuItems.Add(new MenuItem("-"));
				contextNotify.MenuItems.Add(new MenuItem("退出",new EventHandler(mi_Exit_Click)));
			}
			catch(Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Unlike btnChange_Click, this leaves btnDel and btnUpdate enabled.
		/// </summary>
		private void ContextMenuIPConvert_Clicked(object sender,EventArgs e) {
			IPListMenuItem item=(IPListMenuItem)sender;
			btnChange.Enabled=listIP.Enabled=false;

			IPUtility.Instance.Start(item.IPEntity);
		}
		#endregion

		private void notify_DoubleClick(object sender,EventArgs e) {
			mi_Open_Click(notify,null);		
		}

		/// <summary>
		/// The new entry starts bound to the selected adapter's name and MAC so bindListBox lists
		/// it under that adapter.
		/// </summary>
		private void menu_NewIP_Click(object sender,EventArgs e) {
			IPEntity ip=new IPEntity();
			IPEntity curType=cmbType.SelectedItem as IPEntity;
			ip.NetworkAdapter=curType.NetworkAdapter;
			ip.MACAddress=curType.MACAddress;

			EditIPFrm frm=new EditIPFrm(ip,_CurrentIPNetwork);
			if(frm.ShowDialog()!=DialogResult.OK)
				return;
			bindListBox();
		}

		private void menu_Exit_Click(object sender,EventArgs e) {
			notify.Visible=false;
			Close();
			this.Dispose();
			Application.Exit();
		}

		private void menuItem6_Click(object sender,EventArgs e) {
			AboutFrm frm=new AboutFrm();
			frm.ShowDialog();
		}

		private void menu_Options_Click(object sender,EventArgs e) {
			OptionFrm frm=new OptionFrm(_CurrentIPNetwork);
			frm.ShowDialog();
		}

		private void btnUpdate_Click(object sender,EventArgs e) {
			if(listIP.SelectedItems.Count<1) {
				MessageBox.Show("请选择要修改的IP项");
				return;
			}
			IPListViewItem item=listIP.SelectedItems[0] as IPListViewItem;
			// The selected entry itself is passed, so the dialog edits it in place rather than a
			// copy.
			EditIPFrm frm=new EditIPFrm(item.IPEntity,_CurrentIPNetwork);
			if(frm.ShowDialog()!=DialogResult.OK)
				return;
			bindListBox();
		}

		#region//about
		private void mi_feedback_Click(object sender,EventArgs e) {
			ProcessStartInfo startInfo=new ProcessStartInfo("iexplore.exe");
			startInfo.Arguments="http://www.ipswitch-feedback.example/contact.aspx?ipswitch";
			Process.Start(startInfo);
		}
		#endregion

		/// <summary>
		/// Each adapter change rebuilds the list for that adapter's MAC.
		/// </summary>
		private void cmbType_SelectedIndexChanged(object sender,EventArgs e) {
			bindListBox();
		}



		private void miContribute_Click(object sender,EventArgs e) {
			ContributeFrm frm=new ContributeFrm();
			frm.ShowDialog();
		}

		private void mi_upgradelog_Click(object sender,EventArgs e) {
			// upgradelog.txt is looked for beside the executable and opened by its file
			// association.
			string path=Path.Combine(Application.StartupPath,"upgradelog.txt");
			ProcessStartInfo info=new ProcessStartInfo(path);
			Process.Start(info);
		}

		private void mi_Imports_Click(object sender,EventArgs e) {
		
		}

        private void btnPChange_Click(object sender, EventArgs e)
        {

        }

        private void btnPSave_Click(object sender, EventArgs e)
        {

        }

        private void btnPDel_Click(object sender, EventArgs e)
        {

        }

        private void btnPClose_Click(object sender, EventArgs e)
        {

        }

	}
}
