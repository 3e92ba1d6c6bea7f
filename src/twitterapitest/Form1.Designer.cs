namespace twitterapitest {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    public partial class Form1 : Form {
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txt_status_update = new System.Windows.Forms.TextBox();
            this.btn_status_update = new System.Windows.Forms.Button();
            this.lv_friend_tl = new System.Windows.Forms.ListView();
            this.stat_id = new System.Windows.Forms.ColumnHeader();
            this.user_id = new System.Windows.Forms.ColumnHeader();
            this.screen_name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader43 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader64 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader73 = new System.Windows.Forms.ColumnHeader();
            this.status = new System.Windows.Forms.ColumnHeader();
            this.reply_stat_id = new System.Windows.Forms.ColumnHeader();
            this.reply_user_id = new System.Windows.Forms.ColumnHeader();
            this.reply_screen_name = new System.Windows.Forms.ColumnHeader();
            this.retweet_stat_id = new System.Windows.Forms.ColumnHeader();
            this.retweet_user_id = new System.Windows.Forms.ColumnHeader();
            this.retweet_screen_name = new System.Windows.Forms.ColumnHeader();
            this.created_at = new System.Windows.Forms.ColumnHeader();
            this.src = new System.Windows.Forms.ColumnHeader();
            this.protect = new System.Windows.Forms.ColumnHeader();
            this.fav = new System.Windows.Forms.ColumnHeader();
            this.not_read = new System.Windows.Forms.ColumnHeader();
            this.columnHeader87 = new System.Windows.Forms.ColumnHeader();
            this.popup_timeline = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popup_tl_fav = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tl_retweet_official = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_tl_reply = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tl_retweet = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tl_directmessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_tl_open_url = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_open_status_url = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_open_reply_url = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_timeline_userinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_follow_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_follow = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_block = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_report_spam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_timeline_read_all = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_tl_tab = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tl_tab_selected = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tl_tab_relation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_tl_txt_search = new System.Windows.Forms.ToolStripTextBox();
            this.popup_timeline_search_hashtag = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_lists = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_lists_web = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_timeline_lists_api = new System.Windows.Forms.ToolStripMenuItem();
            this.cb_popup_tl_filtermenu = new System.Windows.Forms.ToolStripComboBox();
            this.item_height = new System.Windows.Forms.ImageList(this.components);
            this.tab_timeline = new System.Windows.Forms.TabControl();
            this.popup_tab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popup_tab_move_prev = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tab_move_next = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_tab_nameedit = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tab_settings = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_tab_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.tabpage_main = new System.Windows.Forms.TabPage();
            this.tabpage_reply = new System.Windows.Forms.TabPage();
            this.lv_replies = new System.Windows.Forms.ListView();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader65 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader66 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader74 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader30 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader31 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader32 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader33 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader38 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader88 = new System.Windows.Forms.ColumnHeader();
            this.tabpage_archive = new System.Windows.Forms.TabPage();
            this.lv_archives = new System.Windows.Forms.ListView();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader37 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader19 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader67 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader78 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader75 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader20 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader44 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader45 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader46 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader47 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader48 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader49 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader21 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader22 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader89 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader92 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader93 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader94 = new System.Windows.Forms.ColumnHeader();
            this.tabpage_fav = new System.Windows.Forms.TabPage();
            this.lv_favorite = new System.Windows.Forms.ListView();
            this.columnHeader23 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader50 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader24 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader79 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader80 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader76 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader25 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader51 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader52 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader53 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader54 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader55 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader56 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader26 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader27 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader90 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader95 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader96 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader97 = new System.Windows.Forms.ColumnHeader();
            this.tabpage_dm = new System.Windows.Forms.TabPage();
            this.lv_directmessage = new System.Windows.Forms.ListView();
            this.dm_id = new System.Windows.Forms.ColumnHeader();
            this.dm_sender_id = new System.Windows.Forms.ColumnHeader();
            this.dm_sender_screen_name = new System.Windows.Forms.ColumnHeader();
            this.columnHeader82 = new System.Windows.Forms.ColumnHeader();
            this.dm_recipient_id = new System.Windows.Forms.ColumnHeader();
            this.dm_recipient_screen_name = new System.Windows.Forms.ColumnHeader();
            this.dm_text = new System.Windows.Forms.ColumnHeader();
            this.dm_created_at = new System.Windows.Forms.ColumnHeader();
            this.dm_not_read_flag = new System.Windows.Forms.ColumnHeader();
            this.popup_directmessage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popup_dm_send = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_dm_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_dm_open_url = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_dm_add_keyword = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_dm_readall = new System.Windows.Forms.ToolStripMenuItem();
            this.tabpage_filter = new System.Windows.Forms.TabPage();
            this.cb_search_type = new System.Windows.Forms.ComboBox();
            this.txt_filter_update1 = new System.Windows.Forms.TextBox();
            this.lv_free_keyword = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader57 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader81 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader83 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader77 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader58 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader59 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader60 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader61 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader62 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader63 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader34 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader35 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader39 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader91 = new System.Windows.Forms.ColumnHeader();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.cb_user_filter = new System.Windows.Forms.ComboBox();
            this.txt_user_filter = new System.Windows.Forms.TextBox();
            this.lv_user_list = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader42 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader84 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader28 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader71 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader36 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader29 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader68 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader69 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader72 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader70 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader40 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader41 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader85 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader86 = new System.Windows.Forms.ColumnHeader();
            this.popup_user_list = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_new = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_name = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_followstat = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_keyword = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_following = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_followers = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_tweets = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_last_update = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_fav_count = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_sort_reply_count = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.キーワードを追加KToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_edit_keyword = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_user_to_tweet = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_to_directmessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_user_userinfo_update = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_follow_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_follow = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_block = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_report_spam = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_gettimeline = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_user_userinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_web = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_user_home = new System.Windows.Forms.ToolStripMenuItem();
            this.tabpage_event = new System.Windows.Forms.TabPage();
            this.lv_event = new System.Windows.Forms.ListView();
            this.columnHeader115 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader116 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader98 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader99 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader100 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader101 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader102 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader103 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader104 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader105 = new System.Windows.Forms.ColumnHeader();
            this.popup_event = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popup_event_comment = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_event_directmessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_event_url = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_event_userinfo = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_event_follow = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_event_follow_create = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_event_block = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_event_spam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_event_readall = new System.Windows.Forms.ToolStripMenuItem();
            this.tab_icon = new System.Windows.Forms.ImageList(this.components);
            this.statusbar = new System.Windows.Forms.StatusStrip();
            this.sb_lb_timeline_info = new System.Windows.Forms.ToolStripStatusLabel();
            this.sb_lb_api_limit = new System.Windows.Forms.ToolStripStatusLabel();
            this.sb_lb_server_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.lb_my_name = new System.Windows.Forms.Label();
            this.lb_post_counter = new System.Windows.Forms.Label();
            this.pn_reply_info = new System.Windows.Forms.Panel();
            this.btn_reply_cancel = new System.Windows.Forms.Button();
            this.lb_reply_status = new System.Windows.Forms.Label();
            this.pic_reply_icon = new System.Windows.Forms.PictureBox();
            this.lb_reply_target = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_file_option = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更新UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.タイムラインTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.返信RToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ダイレクトメッセージDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.フォロー情報FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.すべて更新AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_prev = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_next = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_timeline = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_reply = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_archives = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_favorite = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_dm = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_search = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_userlist = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_move_event = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_tab_move_append = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_read_all = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.タブを追加AtCtrlTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txt_addtab_screen_name = new System.Windows.Forms.ToolStripTextBox();
            this.txt_addtab_keyword = new System.Windows.Forms.ToolStripTextBox();
            this.menu_tab_addcustomtab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_tab_nameedit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_settings = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_tab_selecteddelete = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_link = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_link_twitter_home = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_link_lists = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_link_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_help = new System.Windows.Forms.ToolStripMenuItem();
            this.マニュアルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.サポートページToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バグ報告要望などこちらからどうぞToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_help_versioninfo = new System.Windows.Forms.ToolStripMenuItem();
            this.pn_my_status = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lb_my_listed = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lb_my_tweets = new System.Windows.Forms.Label();
            this.lb_my_followers = new System.Windows.Forms.Label();
            this.lb_my_following = new System.Windows.Forms.Label();
            this.pic_my_icon = new System.Windows.Forms.PictureBox();
            this.txt_status_info = new System.Windows.Forms.TextBox();
            this.popup_status_info = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popup_status_info_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_status_info_selectall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.popup_status_info_google = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_status_info_wikipedia = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_status_info_search = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notify_popup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.notify_popup_timeline = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_reply = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_archives = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_favorites = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_directmessage = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_search = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_userlist = new System.Windows.Forms.ToolStripMenuItem();
            this.notify_popup_event = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.notify_popup_usertab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.notify_popup_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.popup_hashtag_history = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pn_twitpic_info = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pic_twitpic_image = new System.Windows.Forms.PictureBox();
            this.btn_twitpic_info_close = new System.Windows.Forms.Button();
            this.pn_secret = new System.Windows.Forms.Panel();
            this.lb_secret_input_chars = new System.Windows.Forms.Label();
            this.lb_secret_send_dm = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lb_secret_recv_dm = new System.Windows.Forms.Label();
            this.lb_secret_recv_replyes = new System.Windows.Forms.Label();
            this.lb_secret_recv_tweets = new System.Windows.Forms.Label();
            this.lb_secret_fav_count = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lb_secret_runtime = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lb_secret_tweets = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ofd_twitpic_image = new System.Windows.Forms.OpenFileDialog();
            this.popup_static_text = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pic_image_thumb = new System.Windows.Forms.PictureBox();
            this.popup_timeline.SuspendLayout();
            this.tab_timeline.SuspendLayout();
            this.popup_tab.SuspendLayout();
            this.tabpage_main.SuspendLayout();
            this.tabpage_reply.SuspendLayout();
            this.tabpage_archive.SuspendLayout();
            this.tabpage_fav.SuspendLayout();
            this.tabpage_dm.SuspendLayout();
            this.popup_directmessage.SuspendLayout();
            this.tabpage_filter.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.popup_user_list.SuspendLayout();
            this.tabpage_event.SuspendLayout();
            this.popup_event.SuspendLayout();
            this.statusbar.SuspendLayout();
            this.pn_reply_info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_reply_icon)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.pn_my_status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_my_icon)).BeginInit();
            this.popup_status_info.SuspendLayout();
            this.notify_popup.SuspendLayout();
            this.pn_twitpic_info.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_twitpic_image)).BeginInit();
            this.pn_secret.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_image_thumb)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_status_update
            // 
            this.txt_status_update.AllowDrop = true;
            this.txt_status_update.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_status_update.BackColor = System.Drawing.SystemColors.Window;
            this.txt_status_update.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txt_status_update.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txt_status_update.Location = new System.Drawing.Point(4, 54);
            this.txt_status_update.MaxLength = 2048;
            this.txt_status_update.Multiline = true;
            this.txt_status_update.Name = "txt_status_update";
            this.txt_status_update.Size = new System.Drawing.Size(365, 40);
            this.txt_status_update.TabIndex = 0;
            this.txt_status_update.TextChanged += new System.EventHandler(this.txt_status_update_TextChanged);
            this.txt_status_update.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_status_update_DragDrop);
            this.txt_status_update.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_status_update_KeyDown);
            this.txt_status_update.Leave += new System.EventHandler(this.txt_status_update_Leave);
            this.txt_status_update.Enter += new System.EventHandler(this.txt_status_update_Enter);
            this.txt_status_update.MouseHover += new System.EventHandler(this.txt_status_update_MouseHover);
            this.txt_status_update.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_status_update_DragEnter);
            // 
            // btn_status_update
            // 
            this.btn_status_update.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_status_update.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_status_update.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn_status_update.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_status_update.Location = new System.Drawing.Point(375, 54);
            this.btn_status_update.Name = "btn_status_update";
            this.btn_status_update.Size = new System.Drawing.Size(64, 40);
            this.btn_status_update.TabIndex = 1;
            this.btn_status_update.TabStop = false;
            this.btn_status_update.Text = "tweet";
            this.btn_status_update.UseVisualStyleBackColor = true;
            this.btn_status_update.Click += new System.EventHandler(this.button1_Click);
            // 
            // lv_friend_tl
            // 
            this.lv_friend_tl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_friend_tl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.stat_id,
            this.user_id,
            this.screen_name,
            this.columnHeader43,
            this.columnHeader64,
            this.columnHeader73,
            this.status,
            this.reply_stat_id,
            this.reply_user_id,
            this.reply_screen_name,
            this.retweet_stat_id,
            this.retweet_user_id,
            this.retweet_screen_name,
            this.created_at,
            this.src,
            this.protect,
            this.fav,
            this.not_read,
            this.columnHeader87});
            this.lv_friend_tl.ContextMenuStrip = this.popup_timeline;
            this.lv_friend_tl.FullRowSelect = true;
            this.lv_friend_tl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_friend_tl.HideSelection = false;
            this.lv_friend_tl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_friend_tl.Location = new System.Drawing.Point(0, 0);
            this.lv_friend_tl.Name = "lv_friend_tl";
            this.lv_friend_tl.OwnerDraw = true;
            this.lv_friend_tl.ShowItemToolTips = true;
            this.lv_friend_tl.Size = new System.Drawing.Size(434, 454);
            this.lv_friend_tl.SmallImageList = this.item_height;
            this.lv_friend_tl.TabIndex = 2;
            this.lv_friend_tl.UseCompatibleStateImageBehavior = false;
            this.lv_friend_tl.View = System.Windows.Forms.View.Details;
            this.lv_friend_tl.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_friend_tl.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lv_friend_tl_DrawSubItem);
            this.lv_friend_tl.SelectedIndexChanged += new System.EventHandler(this.lv_friend_tl_SelectedIndexChanged);
            this.lv_friend_tl.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_friend_tl.DoubleClick += new System.EventHandler(this.lv_friend_tl_DoubleClick);
            this.lv_friend_tl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_friend_tl_KeyPress);
            this.lv_friend_tl.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // stat_id
            // 
            this.stat_id.Text = "stat_id";
            this.stat_id.Width = 0;
            // 
            // user_id
            // 
            this.user_id.DisplayIndex = 8;
            this.user_id.Width = 0;
            // 
            // screen_name
            // 
            this.screen_name.DisplayIndex = 1;
            this.screen_name.Text = "user_id";
            this.screen_name.Width = 0;
            // 
            // columnHeader43
            // 
            this.columnHeader43.DisplayIndex = 16;
            this.columnHeader43.Text = "name";
            this.columnHeader43.Width = 0;
            // 
            // columnHeader64
            // 
            this.columnHeader64.DisplayIndex = 17;
            this.columnHeader64.Text = "icon_name";
            this.columnHeader64.Width = 0;
            // 
            // columnHeader73
            // 
            this.columnHeader73.DisplayIndex = 15;
            this.columnHeader73.Text = "follow_stat";
            this.columnHeader73.Width = 0;
            // 
            // status
            // 
            this.status.DisplayIndex = 2;
            this.status.Text = "status";
            this.status.Width = 0;
            // 
            // reply_stat_id
            // 
            this.reply_stat_id.DisplayIndex = 9;
            this.reply_stat_id.Width = 0;
            // 
            // reply_user_id
            // 
            this.reply_user_id.DisplayIndex = 10;
            this.reply_user_id.Width = 0;
            // 
            // reply_screen_name
            // 
            this.reply_screen_name.DisplayIndex = 11;
            this.reply_screen_name.Width = 0;
            // 
            // retweet_stat_id
            // 
            this.retweet_stat_id.DisplayIndex = 12;
            this.retweet_stat_id.Width = 0;
            // 
            // retweet_user_id
            // 
            this.retweet_user_id.DisplayIndex = 13;
            this.retweet_user_id.Width = 0;
            // 
            // retweet_screen_name
            // 
            this.retweet_screen_name.DisplayIndex = 14;
            this.retweet_screen_name.Width = 0;
            // 
            // created_at
            // 
            this.created_at.DisplayIndex = 3;
            this.created_at.Text = "date";
            this.created_at.Width = 0;
            // 
            // src
            // 
            this.src.DisplayIndex = 4;
            this.src.Text = "source";
            this.src.Width = 0;
            // 
            // protect
            // 
            this.protect.DisplayIndex = 5;
            this.protect.Text = "protect";
            this.protect.Width = 0;
            // 
            // fav
            // 
            this.fav.DisplayIndex = 6;
            this.fav.Text = "fav";
            this.fav.Width = 0;
            // 
            // not_read
            // 
            this.not_read.DisplayIndex = 7;
            this.not_read.Tag = "not_read";
            this.not_read.Text = "not_read";
            this.not_read.Width = 0;
            // 
            // columnHeader87
            // 
            this.columnHeader87.Width = 0;
            // 
            // popup_timeline
            // 
            this.popup_timeline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_tl_fav,
            this.popup_tl_retweet_official,
            this.toolStripSeparator3,
            this.popup_tl_reply,
            this.popup_tl_retweet,
            this.popup_tl_directmessage,
            this.toolStripMenuItem5,
            this.toolStripSeparator2,
            this.popup_tl_open_url,
            this.popup_timeline_open_status_url,
            this.popup_timeline_open_reply_url,
            this.toolStripSeparator16,
            this.popup_timeline_userinfo,
            this.popup_timeline_follow_menu,
            this.toolStripSeparator22,
            this.popup_timeline_read_all,
            this.toolStripSeparator6,
            this.popup_tl_tab,
            this.popup_timeline_lists,
            this.cb_popup_tl_filtermenu});
            this.popup_timeline.Name = "popup_timeline";
            this.popup_timeline.Size = new System.Drawing.Size(311, 372);
            this.popup_timeline.Opened += new System.EventHandler(this.popup_timeline_Opened);
            this.popup_timeline.Opening += new System.ComponentModel.CancelEventHandler(this.popup_timeline_Opening);
            // 
            // popup_tl_fav
            // 
            this.popup_tl_fav.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_tl_fav.Name = "popup_tl_fav";
            this.popup_tl_fav.ShortcutKeyDisplayString = "Ctrl + F";
            this.popup_tl_fav.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_fav.Text = "お気に入りに追加(&F)";
            this.popup_tl_fav.Click += new System.EventHandler(this.popup_tl_fav_Click);
            // 
            // popup_tl_retweet_official
            // 
            this.popup_tl_retweet_official.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_tl_retweet_official.Name = "popup_tl_retweet_official";
            this.popup_tl_retweet_official.ShortcutKeyDisplayString = "Ctrl + Shift + Q";
            this.popup_tl_retweet_official.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_retweet_official.Text = "Retweet";
            this.popup_tl_retweet_official.Click += new System.EventHandler(this.popup_tl_retweet_official_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(307, 6);
            // 
            // popup_tl_reply
            // 
            this.popup_tl_reply.Name = "popup_tl_reply";
            this.popup_tl_reply.ShortcutKeyDisplayString = "Ctrl + R";
            this.popup_tl_reply.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_reply.Text = "返信(&R)";
            this.popup_tl_reply.Click += new System.EventHandler(this.popup_tl_reply_Click);
            // 
            // popup_tl_retweet
            // 
            this.popup_tl_retweet.Name = "popup_tl_retweet";
            this.popup_tl_retweet.ShortcutKeyDisplayString = "Ctrl + Q";
            this.popup_tl_retweet.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_retweet.Text = "引用(&Q)";
            this.popup_tl_retweet.Click += new System.EventHandler(this.popup_tl_retweet_Click);
            // 
            // popup_tl_directmessage
            // 
            this.popup_tl_directmessage.Name = "popup_tl_directmessage";
            this.popup_tl_directmessage.ShortcutKeyDisplayString = "Ctrl + D";
            this.popup_tl_directmessage.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_directmessage.Text = "ダイレクトメッセージ(&D)";
            this.popup_tl_directmessage.Click += new System.EventHandler(this.popup_tl_directmessage_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.ShortcutKeyDisplayString = "Ctrl + K";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(310, 22);
            this.toolStripMenuItem5.Text = "キーワードを追加(&K)...";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.popup_tl_add_keyword_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(307, 6);
            // 
            // popup_tl_open_url
            // 
            this.popup_tl_open_url.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_tl_open_url.Name = "popup_tl_open_url";
            this.popup_tl_open_url.ShortcutKeyDisplayString = "Ctrl + W";
            this.popup_tl_open_url.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_open_url.Text = "URL を開く(&W)";
            this.popup_tl_open_url.Click += new System.EventHandler(this.popup_tl_open_url_Click);
            // 
            // popup_timeline_open_status_url
            // 
            this.popup_timeline_open_status_url.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_timeline_open_status_url.Name = "popup_timeline_open_status_url";
            this.popup_timeline_open_status_url.ShortcutKeyDisplayString = "Ctrl + T";
            this.popup_timeline_open_status_url.Size = new System.Drawing.Size(310, 22);
            this.popup_timeline_open_status_url.Text = "発言を Web で開く(&T)";
            this.popup_timeline_open_status_url.Click += new System.EventHandler(this.popup_timeline_open_status_url_Click);
            // 
            // popup_timeline_open_reply_url
            // 
            this.popup_timeline_open_reply_url.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_timeline_open_reply_url.Name = "popup_timeline_open_reply_url";
            this.popup_timeline_open_reply_url.ShortcutKeyDisplayString = "Ctrl + Shift + T";
            this.popup_timeline_open_reply_url.Size = new System.Drawing.Size(310, 22);
            this.popup_timeline_open_reply_url.Text = "返信先を Web で開く(&P)";
            this.popup_timeline_open_reply_url.Click += new System.EventHandler(this.popup_timeline_open_reply_url_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(307, 6);
            // 
            // popup_timeline_userinfo
            // 
            this.popup_timeline_userinfo.Name = "popup_timeline_userinfo";
            this.popup_timeline_userinfo.ShortcutKeyDisplayString = "Ctrl + U";
            this.popup_timeline_userinfo.Size = new System.Drawing.Size(310, 22);
            this.popup_timeline_userinfo.Text = "ユーザー情報を表示(&U)...";
            this.popup_timeline_userinfo.Click += new System.EventHandler(this.popup_timeline_userinfo_Click);
            // 
            // popup_timeline_follow_menu
            // 
            this.popup_timeline_follow_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_timeline_follow,
            this.popup_timeline_block,
            this.popup_timeline_report_spam});
            this.popup_timeline_follow_menu.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_timeline_follow_menu.Name = "popup_timeline_follow_menu";
            this.popup_timeline_follow_menu.Size = new System.Drawing.Size(310, 22);
            this.popup_timeline_follow_menu.Text = "フォロー管理(&M)";
            // 
            // popup_timeline_follow
            // 
            this.popup_timeline_follow.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_timeline_follow.Name = "popup_timeline_follow";
            this.popup_timeline_follow.Size = new System.Drawing.Size(250, 22);
            this.popup_timeline_follow.Text = "フォローする(&C)";
            this.popup_timeline_follow.Click += new System.EventHandler(this.popup_timeline_follow_Click);
            // 
            // popup_timeline_block
            // 
            this.popup_timeline_block.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_timeline_block.Name = "popup_timeline_block";
            this.popup_timeline_block.Size = new System.Drawing.Size(250, 22);
            this.popup_timeline_block.Text = "ブロックする(&B)";
            this.popup_timeline_block.Click += new System.EventHandler(this.popup_timeline_block_Click);
            // 
            // popup_timeline_report_spam
            // 
            this.popup_timeline_report_spam.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_timeline_report_spam.Name = "popup_timeline_report_spam";
            this.popup_timeline_report_spam.Size = new System.Drawing.Size(250, 22);
            this.popup_timeline_report_spam.Text = "スパム報告してブロックする(&S)";
            this.popup_timeline_report_spam.Click += new System.EventHandler(this.popup_timeline_report_spam_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(307, 6);
            // 
            // popup_timeline_read_all
            // 
            this.popup_timeline_read_all.Name = "popup_timeline_read_all";
            this.popup_timeline_read_all.ShortcutKeyDisplayString = "Ctrl + A";
            this.popup_timeline_read_all.Size = new System.Drawing.Size(310, 22);
            this.popup_timeline_read_all.Text = "すべて既読にする";
            this.popup_timeline_read_all.Click += new System.EventHandler(this.popup_timeline_read_all_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(307, 6);
            // 
            // popup_tl_tab
            // 
            this.popup_tl_tab.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_tl_tab_selected,
            this.popup_tl_tab_relation,
            this.toolStripSeparator18,
            this.popup_tl_txt_search,
            this.popup_timeline_search_hashtag});
            this.popup_tl_tab.Name = "popup_tl_tab";
            this.popup_tl_tab.Size = new System.Drawing.Size(310, 22);
            this.popup_tl_tab.Text = "タイムライン検索(&S)";
            // 
            // popup_tl_tab_selected
            // 
            this.popup_tl_tab_selected.Name = "popup_tl_tab_selected";
            this.popup_tl_tab_selected.ShortcutKeyDisplayString = "Ctrl + S";
            this.popup_tl_tab_selected.Size = new System.Drawing.Size(380, 22);
            this.popup_tl_tab_selected.Text = "選択しているユーザー(&S)";
            this.popup_tl_tab_selected.Click += new System.EventHandler(this.popup_tl_tab_selected_Click);
            // 
            // popup_tl_tab_relation
            // 
            this.popup_tl_tab_relation.Name = "popup_tl_tab_relation";
            this.popup_tl_tab_relation.ShortcutKeyDisplayString = "Ctrl + Shift + S";
            this.popup_tl_tab_relation.Size = new System.Drawing.Size(380, 22);
            this.popup_tl_tab_relation.Text = "選択ユーザー + 返信対象ユーザー(&R)";
            this.popup_tl_tab_relation.Click += new System.EventHandler(this.popup_tl_tab_relation_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(377, 6);
            // 
            // popup_tl_txt_search
            // 
            this.popup_tl_txt_search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.popup_tl_txt_search.ForeColor = System.Drawing.SystemColors.GrayText;
            this.popup_tl_txt_search.Name = "popup_tl_txt_search";
            this.popup_tl_txt_search.Size = new System.Drawing.Size(150, 25);
            this.popup_tl_txt_search.Text = "(キーワードを入力)";
            this.popup_tl_txt_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popup_tl_txt_search_KeyDown);
            // 
            // popup_timeline_search_hashtag
            // 
            this.popup_timeline_search_hashtag.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_timeline_search_hashtag.Name = "popup_timeline_search_hashtag";
            this.popup_timeline_search_hashtag.Size = new System.Drawing.Size(380, 22);
            this.popup_timeline_search_hashtag.Text = "ハッシュタグ検索(&T)";
            this.popup_timeline_search_hashtag.Click += new System.EventHandler(this.popup_timeline_search_hashtag_Click);
            // 
            // popup_timeline_lists
            // 
            this.popup_timeline_lists.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_timeline_lists_web,
            this.popup_timeline_lists_api});
            this.popup_timeline_lists.Name = "popup_timeline_lists";
            this.popup_timeline_lists.Size = new System.Drawing.Size(310, 22);
            this.popup_timeline_lists.Text = "リスト(&L)";
            // 
            // popup_timeline_lists_web
            // 
            this.popup_timeline_lists_web.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_timeline_lists_web.Name = "popup_timeline_lists_web";
            this.popup_timeline_lists_web.Size = new System.Drawing.Size(202, 22);
            this.popup_timeline_lists_web.Text = "Web で開く(&W)";
            this.popup_timeline_lists_web.Click += new System.EventHandler(this.popup_timeline_lists_web_Click);
            // 
            // popup_timeline_lists_api
            // 
            this.popup_timeline_lists_api.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_timeline_lists_api.Name = "popup_timeline_lists_api";
            this.popup_timeline_lists_api.Size = new System.Drawing.Size(202, 22);
            this.popup_timeline_lists_api.Text = "タイムラインを取得(&T)";
            this.popup_timeline_lists_api.Click += new System.EventHandler(this.popup_timeline_lists_api_Click);
            // 
            // cb_popup_tl_filtermenu
            // 
            this.cb_popup_tl_filtermenu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_popup_tl_filtermenu.Items.AddRange(new object[] {
            "(選択ユーザーを抽出タブに登録)"});
            this.cb_popup_tl_filtermenu.Name = "cb_popup_tl_filtermenu";
            this.cb_popup_tl_filtermenu.Size = new System.Drawing.Size(200, 26);
            this.cb_popup_tl_filtermenu.SelectedIndexChanged += new System.EventHandler(this.cb_popup_tl_filtermenu_SelectedIndexChanged);
            // 
            // item_height
            // 
            this.item_height.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.item_height.ImageSize = new System.Drawing.Size(1, 48);
            this.item_height.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tab_timeline
            // 
            this.tab_timeline.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tab_timeline.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tab_timeline.ContextMenuStrip = this.popup_tab;
            this.tab_timeline.Controls.Add(this.tabpage_main);
            this.tab_timeline.Controls.Add(this.tabpage_reply);
            this.tab_timeline.Controls.Add(this.tabpage_archive);
            this.tab_timeline.Controls.Add(this.tabpage_fav);
            this.tab_timeline.Controls.Add(this.tabpage_dm);
            this.tab_timeline.Controls.Add(this.tabpage_filter);
            this.tab_timeline.Controls.Add(this.tabPage1);
            this.tab_timeline.Controls.Add(this.tabpage_event);
            this.tab_timeline.ImageList = this.tab_icon;
            this.tab_timeline.Location = new System.Drawing.Point(0, 173);
            this.tab_timeline.Multiline = true;
            this.tab_timeline.Name = "tab_timeline";
            this.tab_timeline.SelectedIndex = 0;
            this.tab_timeline.ShowToolTips = true;
            this.tab_timeline.Size = new System.Drawing.Size(442, 479);
            this.tab_timeline.TabIndex = 2;
            this.tab_timeline.TabStop = false;
            this.tab_timeline.DoubleClick += new System.EventHandler(this.tab_timeline_DoubleClick);
            // 
            // popup_tab
            // 
            this.popup_tab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_tab_move_prev,
            this.popup_tab_move_next,
            this.toolStripSeparator11,
            this.popup_tab_nameedit,
            this.popup_tab_settings,
            this.popup_tab_delete});
            this.popup_tab.Name = "popup_tab";
            this.popup_tab.Size = new System.Drawing.Size(168, 120);
            this.popup_tab.Opened += new System.EventHandler(this.popup_tab_Opened);
            // 
            // popup_tab_move_prev
            // 
            this.popup_tab_move_prev.Name = "popup_tab_move_prev";
            this.popup_tab_move_prev.Size = new System.Drawing.Size(167, 22);
            this.popup_tab_move_prev.Text = "前のタブ(&P)";
            this.popup_tab_move_prev.Click += new System.EventHandler(this.popup_tab_move_prev_Click);
            // 
            // popup_tab_move_next
            // 
            this.popup_tab_move_next.Name = "popup_tab_move_next";
            this.popup_tab_move_next.Size = new System.Drawing.Size(167, 22);
            this.popup_tab_move_next.Text = "次のタブ(&N)";
            this.popup_tab_move_next.Click += new System.EventHandler(this.popup_tab_move_next_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(164, 6);
            // 
            // popup_tab_nameedit
            // 
            this.popup_tab_nameedit.Name = "popup_tab_nameedit";
            this.popup_tab_nameedit.Size = new System.Drawing.Size(167, 22);
            this.popup_tab_nameedit.Text = "名前を変更(&N)...";
            this.popup_tab_nameedit.Click += new System.EventHandler(this.popup_tab_nameedit_Click);
            // 
            // popup_tab_settings
            // 
            this.popup_tab_settings.Name = "popup_tab_settings";
            this.popup_tab_settings.Size = new System.Drawing.Size(167, 22);
            this.popup_tab_settings.Text = "詳細設定(&O)...";
            this.popup_tab_settings.Click += new System.EventHandler(this.popup_tab_settings_Click);
            // 
            // popup_tab_delete
            // 
            this.popup_tab_delete.Name = "popup_tab_delete";
            this.popup_tab_delete.Size = new System.Drawing.Size(167, 22);
            this.popup_tab_delete.Text = "タブを削除(&D)";
            this.popup_tab_delete.Click += new System.EventHandler(this.popup_tab_delete_Click);
            // 
            // tabpage_main
            // 
            this.tabpage_main.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_main.Controls.Add(this.lv_friend_tl);
            this.tabpage_main.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabpage_main.ImageIndex = 0;
            this.tabpage_main.Location = new System.Drawing.Point(4, 4);
            this.tabpage_main.Name = "tabpage_main";
            this.tabpage_main.Size = new System.Drawing.Size(434, 453);
            this.tabpage_main.TabIndex = 0;
            this.tabpage_main.ToolTipText = "タイムライン";
            this.tabpage_main.UseVisualStyleBackColor = true;
            // 
            // tabpage_reply
            // 
            this.tabpage_reply.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_reply.Controls.Add(this.lv_replies);
            this.tabpage_reply.ImageIndex = 1;
            this.tabpage_reply.Location = new System.Drawing.Point(4, 4);
            this.tabpage_reply.Name = "tabpage_reply";
            this.tabpage_reply.Size = new System.Drawing.Size(434, 453);
            this.tabpage_reply.TabIndex = 1;
            this.tabpage_reply.ToolTipText = "返信";
            this.tabpage_reply.UseVisualStyleBackColor = true;
            // 
            // lv_replies
            // 
            this.lv_replies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_replies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader1,
            this.columnHeader14,
            this.columnHeader65,
            this.columnHeader66,
            this.columnHeader74,
            this.columnHeader15,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader30,
            this.columnHeader31,
            this.columnHeader16,
            this.columnHeader17,
            this.columnHeader32,
            this.columnHeader33,
            this.columnHeader38,
            this.columnHeader88});
            this.lv_replies.ContextMenuStrip = this.popup_timeline;
            this.lv_replies.FullRowSelect = true;
            this.lv_replies.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_replies.HideSelection = false;
            this.lv_replies.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_replies.Location = new System.Drawing.Point(0, 0);
            this.lv_replies.Name = "lv_replies";
            this.lv_replies.OwnerDraw = true;
            this.lv_replies.ShowItemToolTips = true;
            this.lv_replies.Size = new System.Drawing.Size(434, 454);
            this.lv_replies.SmallImageList = this.item_height;
            this.lv_replies.TabIndex = 2;
            this.lv_replies.UseCompatibleStateImageBehavior = false;
            this.lv_replies.View = System.Windows.Forms.View.Details;
            this.lv_replies.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_replies.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lv_friend_tl_DrawSubItem);
            this.lv_replies.SelectedIndexChanged += new System.EventHandler(this.lv_friend_tl_SelectedIndexChanged);
            this.lv_replies.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_replies.DoubleClick += new System.EventHandler(this.lv_friend_tl_DoubleClick);
            this.lv_replies.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_friend_tl_KeyPress);
            this.lv_replies.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "stat_id";
            this.columnHeader13.Width = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 0;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "user_id";
            this.columnHeader14.Width = 0;
            // 
            // columnHeader65
            // 
            this.columnHeader65.DisplayIndex = 16;
            this.columnHeader65.Text = "name";
            this.columnHeader65.Width = 0;
            // 
            // columnHeader66
            // 
            this.columnHeader66.DisplayIndex = 17;
            this.columnHeader66.Text = "icon_name";
            this.columnHeader66.Width = 0;
            // 
            // columnHeader74
            // 
            this.columnHeader74.DisplayIndex = 15;
            this.columnHeader74.Text = "follow_stat";
            this.columnHeader74.Width = 0;
            // 
            // columnHeader15
            // 
            this.columnHeader15.DisplayIndex = 3;
            this.columnHeader15.Text = "status";
            this.columnHeader15.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.DisplayIndex = 4;
            this.columnHeader2.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.DisplayIndex = 5;
            this.columnHeader3.Width = 0;
            // 
            // columnHeader4
            // 
            this.columnHeader4.DisplayIndex = 6;
            this.columnHeader4.Width = 0;
            // 
            // columnHeader5
            // 
            this.columnHeader5.DisplayIndex = 7;
            this.columnHeader5.Width = 0;
            // 
            // columnHeader30
            // 
            this.columnHeader30.DisplayIndex = 8;
            this.columnHeader30.Width = 0;
            // 
            // columnHeader31
            // 
            this.columnHeader31.DisplayIndex = 9;
            this.columnHeader31.Width = 0;
            // 
            // columnHeader16
            // 
            this.columnHeader16.DisplayIndex = 10;
            this.columnHeader16.Text = "date";
            this.columnHeader16.Width = 0;
            // 
            // columnHeader17
            // 
            this.columnHeader17.DisplayIndex = 11;
            this.columnHeader17.Text = "source";
            this.columnHeader17.Width = 0;
            // 
            // columnHeader32
            // 
            this.columnHeader32.DisplayIndex = 12;
            this.columnHeader32.Text = "protect";
            this.columnHeader32.Width = 0;
            // 
            // columnHeader33
            // 
            this.columnHeader33.DisplayIndex = 13;
            this.columnHeader33.Text = "fav";
            this.columnHeader33.Width = 0;
            // 
            // columnHeader38
            // 
            this.columnHeader38.DisplayIndex = 14;
            this.columnHeader38.Text = "not_read";
            this.columnHeader38.Width = 0;
            // 
            // columnHeader88
            // 
            this.columnHeader88.Width = 0;
            // 
            // tabpage_archive
            // 
            this.tabpage_archive.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_archive.Controls.Add(this.lv_archives);
            this.tabpage_archive.ImageIndex = 6;
            this.tabpage_archive.Location = new System.Drawing.Point(4, 4);
            this.tabpage_archive.Name = "tabpage_archive";
            this.tabpage_archive.Size = new System.Drawing.Size(434, 453);
            this.tabpage_archive.TabIndex = 3;
            this.tabpage_archive.ToolTipText = "発言履歴";
            this.tabpage_archive.UseVisualStyleBackColor = true;
            // 
            // lv_archives
            // 
            this.lv_archives.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_archives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader18,
            this.columnHeader37,
            this.columnHeader19,
            this.columnHeader67,
            this.columnHeader78,
            this.columnHeader75,
            this.columnHeader20,
            this.columnHeader44,
            this.columnHeader45,
            this.columnHeader46,
            this.columnHeader47,
            this.columnHeader48,
            this.columnHeader49,
            this.columnHeader21,
            this.columnHeader22,
            this.columnHeader89,
            this.columnHeader92,
            this.columnHeader93,
            this.columnHeader94});
            this.lv_archives.ContextMenuStrip = this.popup_timeline;
            this.lv_archives.FullRowSelect = true;
            this.lv_archives.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_archives.HideSelection = false;
            this.lv_archives.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_archives.Location = new System.Drawing.Point(0, 0);
            this.lv_archives.Name = "lv_archives";
            this.lv_archives.OwnerDraw = true;
            this.lv_archives.ShowItemToolTips = true;
            this.lv_archives.Size = new System.Drawing.Size(434, 454);
            this.lv_archives.SmallImageList = this.item_height;
            this.lv_archives.TabIndex = 2;
            this.lv_archives.UseCompatibleStateImageBehavior = false;
            this.lv_archives.View = System.Windows.Forms.View.Details;
            this.lv_archives.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_archives.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lv_friend_tl_DrawSubItem);
            this.lv_archives.SelectedIndexChanged += new System.EventHandler(this.lv_friend_tl_SelectedIndexChanged);
            this.lv_archives.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_archives.DoubleClick += new System.EventHandler(this.lv_friend_tl_DoubleClick);
            this.lv_archives.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_friend_tl_KeyPress);
            this.lv_archives.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // columnHeader18
            // 
            this.columnHeader18.Text = "stat_id";
            this.columnHeader18.Width = 0;
            // 
            // columnHeader37
            // 
            this.columnHeader37.Width = 0;
            // 
            // columnHeader19
            // 
            this.columnHeader19.Text = "user_id";
            this.columnHeader19.Width = 0;
            // 
            // columnHeader67
            // 
            this.columnHeader67.DisplayIndex = 13;
            this.columnHeader67.Text = "name";
            this.columnHeader67.Width = 0;
            // 
            // columnHeader78
            // 
            this.columnHeader78.DisplayIndex = 14;
            this.columnHeader78.Text = "icon_name";
            this.columnHeader78.Width = 0;
            // 
            // columnHeader75
            // 
            this.columnHeader75.DisplayIndex = 12;
            this.columnHeader75.Text = "follow_stat";
            this.columnHeader75.Width = 0;
            // 
            // columnHeader20
            // 
            this.columnHeader20.DisplayIndex = 3;
            this.columnHeader20.Text = "status";
            this.columnHeader20.Width = 0;
            // 
            // columnHeader44
            // 
            this.columnHeader44.DisplayIndex = 4;
            this.columnHeader44.Width = 0;
            // 
            // columnHeader45
            // 
            this.columnHeader45.DisplayIndex = 5;
            this.columnHeader45.Width = 0;
            // 
            // columnHeader46
            // 
            this.columnHeader46.DisplayIndex = 6;
            this.columnHeader46.Width = 0;
            // 
            // columnHeader47
            // 
            this.columnHeader47.DisplayIndex = 7;
            this.columnHeader47.Width = 0;
            // 
            // columnHeader48
            // 
            this.columnHeader48.DisplayIndex = 8;
            this.columnHeader48.Width = 0;
            // 
            // columnHeader49
            // 
            this.columnHeader49.DisplayIndex = 9;
            this.columnHeader49.Width = 0;
            // 
            // columnHeader21
            // 
            this.columnHeader21.DisplayIndex = 10;
            this.columnHeader21.Text = "date";
            this.columnHeader21.Width = 0;
            // 
            // columnHeader22
            // 
            this.columnHeader22.DisplayIndex = 11;
            this.columnHeader22.Text = "source";
            this.columnHeader22.Width = 0;
            // 
            // columnHeader89
            // 
            this.columnHeader89.Width = 0;
            // 
            // columnHeader92
            // 
            this.columnHeader92.Width = 0;
            // 
            // columnHeader93
            // 
            this.columnHeader93.Width = 0;
            // 
            // columnHeader94
            // 
            this.columnHeader94.Width = 0;
            // 
            // tabpage_fav
            // 
            this.tabpage_fav.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_fav.Controls.Add(this.lv_favorite);
            this.tabpage_fav.ImageIndex = 2;
            this.tabpage_fav.Location = new System.Drawing.Point(4, 4);
            this.tabpage_fav.Name = "tabpage_fav";
            this.tabpage_fav.Size = new System.Drawing.Size(434, 453);
            this.tabpage_fav.TabIndex = 4;
            this.tabpage_fav.ToolTipText = "お気に入り";
            this.tabpage_fav.UseVisualStyleBackColor = true;
            // 
            // lv_favorite
            // 
            this.lv_favorite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_favorite.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader23,
            this.columnHeader50,
            this.columnHeader24,
            this.columnHeader79,
            this.columnHeader80,
            this.columnHeader76,
            this.columnHeader25,
            this.columnHeader51,
            this.columnHeader52,
            this.columnHeader53,
            this.columnHeader54,
            this.columnHeader55,
            this.columnHeader56,
            this.columnHeader26,
            this.columnHeader27,
            this.columnHeader90,
            this.columnHeader95,
            this.columnHeader96,
            this.columnHeader97});
            this.lv_favorite.ContextMenuStrip = this.popup_timeline;
            this.lv_favorite.FullRowSelect = true;
            this.lv_favorite.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_favorite.HideSelection = false;
            this.lv_favorite.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_favorite.Location = new System.Drawing.Point(0, 0);
            this.lv_favorite.Name = "lv_favorite";
            this.lv_favorite.OwnerDraw = true;
            this.lv_favorite.ShowItemToolTips = true;
            this.lv_favorite.Size = new System.Drawing.Size(434, 454);
            this.lv_favorite.SmallImageList = this.item_height;
            this.lv_favorite.TabIndex = 2;
            this.lv_favorite.UseCompatibleStateImageBehavior = false;
            this.lv_favorite.View = System.Windows.Forms.View.Details;
            this.lv_favorite.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_favorite.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lv_friend_tl_DrawSubItem);
            this.lv_favorite.SelectedIndexChanged += new System.EventHandler(this.lv_friend_tl_SelectedIndexChanged);
            this.lv_favorite.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_favorite.DoubleClick += new System.EventHandler(this.lv_friend_tl_DoubleClick);
            this.lv_favorite.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_friend_tl_KeyPress);
            this.lv_favorite.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // columnHeader23
            // 
            this.columnHeader23.Text = "stat_id";
            this.columnHeader23.Width = 0;
            // 
            // columnHeader50
            // 
            this.columnHeader50.Width = 0;
            // 
            // columnHeader24
            // 
            this.columnHeader24.Text = "user_id";
            this.columnHeader24.Width = 0;
            // 
            // columnHeader79
            // 
            this.columnHeader79.Text = "name";
            this.columnHeader79.Width = 0;
            // 
            // columnHeader80
            // 
            this.columnHeader80.DisplayIndex = 14;
            this.columnHeader80.Text = "icon_name";
            this.columnHeader80.Width = 0;
            // 
            // columnHeader76
            // 
            this.columnHeader76.DisplayIndex = 4;
            this.columnHeader76.Text = "follow_stat";
            this.columnHeader76.Width = 0;
            // 
            // columnHeader25
            // 
            this.columnHeader25.DisplayIndex = 5;
            this.columnHeader25.Text = "status";
            this.columnHeader25.Width = 0;
            // 
            // columnHeader51
            // 
            this.columnHeader51.DisplayIndex = 6;
            this.columnHeader51.Width = 0;
            // 
            // columnHeader52
            // 
            this.columnHeader52.DisplayIndex = 7;
            this.columnHeader52.Width = 0;
            // 
            // columnHeader53
            // 
            this.columnHeader53.DisplayIndex = 8;
            this.columnHeader53.Width = 0;
            // 
            // columnHeader54
            // 
            this.columnHeader54.DisplayIndex = 9;
            this.columnHeader54.Width = 0;
            // 
            // columnHeader55
            // 
            this.columnHeader55.DisplayIndex = 10;
            this.columnHeader55.Width = 0;
            // 
            // columnHeader56
            // 
            this.columnHeader56.DisplayIndex = 11;
            this.columnHeader56.Width = 0;
            // 
            // columnHeader26
            // 
            this.columnHeader26.DisplayIndex = 12;
            this.columnHeader26.Text = "date";
            this.columnHeader26.Width = 0;
            // 
            // columnHeader27
            // 
            this.columnHeader27.DisplayIndex = 13;
            this.columnHeader27.Text = "source";
            this.columnHeader27.Width = 0;
            // 
            // columnHeader90
            // 
            this.columnHeader90.Width = 0;
            // 
            // columnHeader95
            // 
            this.columnHeader95.Width = 0;
            // 
            // columnHeader96
            // 
            this.columnHeader96.Width = 0;
            // 
            // columnHeader97
            // 
            this.columnHeader97.Width = 0;
            // 
            // tabpage_dm
            // 
            this.tabpage_dm.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_dm.Controls.Add(this.lv_directmessage);
            this.tabpage_dm.ImageIndex = 3;
            this.tabpage_dm.Location = new System.Drawing.Point(4, 4);
            this.tabpage_dm.Name = "tabpage_dm";
            this.tabpage_dm.Size = new System.Drawing.Size(434, 453);
            this.tabpage_dm.TabIndex = 2;
            this.tabpage_dm.ToolTipText = "ダイレクトメッセージ";
            this.tabpage_dm.UseVisualStyleBackColor = true;
            // 
            // lv_directmessage
            // 
            this.lv_directmessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_directmessage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dm_id,
            this.dm_sender_id,
            this.dm_sender_screen_name,
            this.columnHeader82,
            this.dm_recipient_id,
            this.dm_recipient_screen_name,
            this.dm_text,
            this.dm_created_at,
            this.dm_not_read_flag});
            this.lv_directmessage.ContextMenuStrip = this.popup_directmessage;
            this.lv_directmessage.FullRowSelect = true;
            this.lv_directmessage.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_directmessage.HideSelection = false;
            this.lv_directmessage.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_directmessage.Location = new System.Drawing.Point(0, 0);
            this.lv_directmessage.Name = "lv_directmessage";
            this.lv_directmessage.OwnerDraw = true;
            this.lv_directmessage.ShowItemToolTips = true;
            this.lv_directmessage.Size = new System.Drawing.Size(434, 454);
            this.lv_directmessage.SmallImageList = this.item_height;
            this.lv_directmessage.TabIndex = 0;
            this.lv_directmessage.UseCompatibleStateImageBehavior = false;
            this.lv_directmessage.View = System.Windows.Forms.View.Details;
            this.lv_directmessage.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_directmessage.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.DirectMessageList_DrawSubItem);
            this.lv_directmessage.SelectedIndexChanged += new System.EventHandler(this.DirectMessageList_SelectedIndexChanged);
            this.lv_directmessage.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_directmessage.DoubleClick += new System.EventHandler(this.lv_directmessage_DoubleClick);
            this.lv_directmessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_directmessage_KeyDown);
            this.lv_directmessage.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // dm_id
            // 
            this.dm_id.Text = "id";
            this.dm_id.Width = 0;
            // 
            // dm_sender_id
            // 
            this.dm_sender_id.Text = "sender_id";
            this.dm_sender_id.Width = 0;
            // 
            // dm_sender_screen_name
            // 
            this.dm_sender_screen_name.Text = "sender_screen_name";
            this.dm_sender_screen_name.Width = 0;
            // 
            // columnHeader82
            // 
            this.columnHeader82.DisplayIndex = 8;
            this.columnHeader82.Text = "icon_name";
            this.columnHeader82.Width = 0;
            // 
            // dm_recipient_id
            // 
            this.dm_recipient_id.DisplayIndex = 3;
            this.dm_recipient_id.Text = "recipient_id";
            this.dm_recipient_id.Width = 0;
            // 
            // dm_recipient_screen_name
            // 
            this.dm_recipient_screen_name.DisplayIndex = 4;
            this.dm_recipient_screen_name.Text = "recipient_screen_name";
            this.dm_recipient_screen_name.Width = 0;
            // 
            // dm_text
            // 
            this.dm_text.DisplayIndex = 5;
            this.dm_text.Text = "text";
            this.dm_text.Width = 0;
            // 
            // dm_created_at
            // 
            this.dm_created_at.DisplayIndex = 6;
            this.dm_created_at.Text = "created_at";
            this.dm_created_at.Width = 0;
            // 
            // dm_not_read_flag
            // 
            this.dm_not_read_flag.DisplayIndex = 7;
            this.dm_not_read_flag.Text = "not_read";
            this.dm_not_read_flag.Width = 0;
            // 
            // popup_directmessage
            // 
            this.popup_directmessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_dm_send,
            this.popup_dm_delete,
            this.toolStripSeparator4,
            this.popup_dm_open_url,
            this.toolStripSeparator15,
            this.popup_dm_add_keyword,
            this.toolStripSeparator27,
            this.popup_dm_readall});
            this.popup_directmessage.Name = "popup_directmessage";
            this.popup_directmessage.Size = new System.Drawing.Size(272, 132);
            this.popup_directmessage.Opened += new System.EventHandler(this.popup_directmessage_Opened);
            // 
            // popup_dm_send
            // 
            this.popup_dm_send.Name = "popup_dm_send";
            this.popup_dm_send.ShortcutKeyDisplayString = "Ctrl + D";
            this.popup_dm_send.Size = new System.Drawing.Size(271, 22);
            this.popup_dm_send.Text = "ダイレクトメッセージ(&D)";
            this.popup_dm_send.Click += new System.EventHandler(this.popup_dm_send_Click);
            // 
            // popup_dm_delete
            // 
            this.popup_dm_delete.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_dm_delete.Name = "popup_dm_delete";
            this.popup_dm_delete.ShortcutKeyDisplayString = "Del";
            this.popup_dm_delete.Size = new System.Drawing.Size(271, 22);
            this.popup_dm_delete.Text = "メッセージを削除する(&R)";
            this.popup_dm_delete.Click += new System.EventHandler(this.popup_dm_delete_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(268, 6);
            // 
            // popup_dm_open_url
            // 
            this.popup_dm_open_url.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_dm_open_url.Name = "popup_dm_open_url";
            this.popup_dm_open_url.ShortcutKeyDisplayString = "Ctrl + W";
            this.popup_dm_open_url.Size = new System.Drawing.Size(271, 22);
            this.popup_dm_open_url.Text = "URL を開く(&O)";
            this.popup_dm_open_url.Click += new System.EventHandler(this.popup_dm_open_url_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(268, 6);
            // 
            // popup_dm_add_keyword
            // 
            this.popup_dm_add_keyword.Name = "popup_dm_add_keyword";
            this.popup_dm_add_keyword.ShortcutKeyDisplayString = "Ctrl + K";
            this.popup_dm_add_keyword.Size = new System.Drawing.Size(271, 22);
            this.popup_dm_add_keyword.Text = "キーワードを追加(&K)...";
            this.popup_dm_add_keyword.Click += new System.EventHandler(this.popup_dm_add_keyword_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(268, 6);
            // 
            // popup_dm_readall
            // 
            this.popup_dm_readall.Name = "popup_dm_readall";
            this.popup_dm_readall.ShortcutKeyDisplayString = "Ctrl + A";
            this.popup_dm_readall.Size = new System.Drawing.Size(271, 22);
            this.popup_dm_readall.Text = "すべて既読にする(&A)";
            this.popup_dm_readall.Click += new System.EventHandler(this.popup_dm_readall_Click);
            // 
            // tabpage_filter
            // 
            this.tabpage_filter.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_filter.Controls.Add(this.cb_search_type);
            this.tabpage_filter.Controls.Add(this.txt_filter_update1);
            this.tabpage_filter.Controls.Add(this.lv_free_keyword);
            this.tabpage_filter.ImageIndex = 4;
            this.tabpage_filter.Location = new System.Drawing.Point(4, 4);
            this.tabpage_filter.Name = "tabpage_filter";
            this.tabpage_filter.Size = new System.Drawing.Size(434, 453);
            this.tabpage_filter.TabIndex = 5;
            this.tabpage_filter.ToolTipText = "キーワード検索";
            this.tabpage_filter.UseVisualStyleBackColor = true;
            // 
            // cb_search_type
            // 
            this.cb_search_type.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cb_search_type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_search_type.FormattingEnabled = true;
            this.cb_search_type.Items.AddRange(new object[] {
            "タイムライン",
            "Twitter 全体",
            "ユーザー",
            "リスト"});
            this.cb_search_type.Location = new System.Drawing.Point(3, 427);
            this.cb_search_type.Name = "cb_search_type";
            this.cb_search_type.Size = new System.Drawing.Size(150, 20);
            this.cb_search_type.TabIndex = 3;
            this.toolTip1.SetToolTip(this.cb_search_type, "タイムライン: 取得済みのタイムラインから検索 / Twitter 全体: 検索 API を使用 / ユーザー: 未フォローの場合は API を使用して検索 / リスト: API を使用して" +
                    "リストのタイムラインを取得");
            // 
            // txt_filter_update1
            // 
            this.txt_filter_update1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_filter_update1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_filter_update1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txt_filter_update1.Location = new System.Drawing.Point(158, 428);
            this.txt_filter_update1.MaxLength = 1024;
            this.txt_filter_update1.Name = "txt_filter_update1";
            this.txt_filter_update1.Size = new System.Drawing.Size(273, 19);
            this.txt_filter_update1.TabIndex = 4;
            this.txt_filter_update1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_filter_update1_KeyDown);
            this.txt_filter_update1.Enter += new System.EventHandler(this.txt_filter_update1_Enter);
            this.txt_filter_update1.MouseHover += new System.EventHandler(this.txt_status_update_MouseHover);
            // 
            // lv_free_keyword
            // 
            this.lv_free_keyword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_free_keyword.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader57,
            this.columnHeader9,
            this.columnHeader81,
            this.columnHeader83,
            this.columnHeader77,
            this.columnHeader10,
            this.columnHeader58,
            this.columnHeader59,
            this.columnHeader60,
            this.columnHeader61,
            this.columnHeader62,
            this.columnHeader63,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader34,
            this.columnHeader35,
            this.columnHeader39,
            this.columnHeader91});
            this.lv_free_keyword.ContextMenuStrip = this.popup_timeline;
            this.lv_free_keyword.FullRowSelect = true;
            this.lv_free_keyword.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_free_keyword.HideSelection = false;
            this.lv_free_keyword.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_free_keyword.Location = new System.Drawing.Point(0, 0);
            this.lv_free_keyword.Name = "lv_free_keyword";
            this.lv_free_keyword.OwnerDraw = true;
            this.lv_free_keyword.ShowItemToolTips = true;
            this.lv_free_keyword.Size = new System.Drawing.Size(434, 423);
            this.lv_free_keyword.SmallImageList = this.item_height;
            this.lv_free_keyword.TabIndex = 2;
            this.lv_free_keyword.UseCompatibleStateImageBehavior = false;
            this.lv_free_keyword.View = System.Windows.Forms.View.Details;
            this.lv_free_keyword.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_free_keyword.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lv_friend_tl_DrawSubItem);
            this.lv_free_keyword.SelectedIndexChanged += new System.EventHandler(this.lv_friend_tl_SelectedIndexChanged);
            this.lv_free_keyword.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_free_keyword.DoubleClick += new System.EventHandler(this.lv_friend_tl_DoubleClick);
            this.lv_free_keyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_friend_tl_KeyPress);
            this.lv_free_keyword.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "stat_id";
            this.columnHeader8.Width = 0;
            // 
            // columnHeader57
            // 
            this.columnHeader57.Width = 0;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "user_id";
            this.columnHeader9.Width = 0;
            // 
            // columnHeader81
            // 
            this.columnHeader81.DisplayIndex = 16;
            this.columnHeader81.Text = "name";
            this.columnHeader81.Width = 0;
            // 
            // columnHeader83
            // 
            this.columnHeader83.DisplayIndex = 17;
            this.columnHeader83.Text = "icon_name";
            this.columnHeader83.Width = 0;
            // 
            // columnHeader77
            // 
            this.columnHeader77.DisplayIndex = 15;
            this.columnHeader77.Text = "follow_stat";
            this.columnHeader77.Width = 0;
            // 
            // columnHeader10
            // 
            this.columnHeader10.DisplayIndex = 3;
            this.columnHeader10.Text = "status";
            this.columnHeader10.Width = 0;
            // 
            // columnHeader58
            // 
            this.columnHeader58.DisplayIndex = 4;
            this.columnHeader58.Width = 0;
            // 
            // columnHeader59
            // 
            this.columnHeader59.DisplayIndex = 5;
            this.columnHeader59.Width = 0;
            // 
            // columnHeader60
            // 
            this.columnHeader60.DisplayIndex = 6;
            this.columnHeader60.Width = 0;
            // 
            // columnHeader61
            // 
            this.columnHeader61.DisplayIndex = 7;
            this.columnHeader61.Width = 0;
            // 
            // columnHeader62
            // 
            this.columnHeader62.DisplayIndex = 8;
            this.columnHeader62.Width = 0;
            // 
            // columnHeader63
            // 
            this.columnHeader63.DisplayIndex = 9;
            this.columnHeader63.Width = 0;
            // 
            // columnHeader11
            // 
            this.columnHeader11.DisplayIndex = 10;
            this.columnHeader11.Text = "date";
            this.columnHeader11.Width = 0;
            // 
            // columnHeader12
            // 
            this.columnHeader12.DisplayIndex = 11;
            this.columnHeader12.Text = "source";
            this.columnHeader12.Width = 0;
            // 
            // columnHeader34
            // 
            this.columnHeader34.DisplayIndex = 12;
            this.columnHeader34.Text = "protect";
            this.columnHeader34.Width = 0;
            // 
            // columnHeader35
            // 
            this.columnHeader35.DisplayIndex = 13;
            this.columnHeader35.Text = "fav";
            this.columnHeader35.Width = 0;
            // 
            // columnHeader39
            // 
            this.columnHeader39.DisplayIndex = 14;
            this.columnHeader39.Text = "nrd";
            this.columnHeader39.Width = 0;
            // 
            // columnHeader91
            // 
            this.columnHeader91.Width = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.cb_user_filter);
            this.tabPage1.Controls.Add(this.txt_user_filter);
            this.tabPage1.Controls.Add(this.lv_user_list);
            this.tabPage1.ImageIndex = 5;
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(434, 453);
            this.tabPage1.TabIndex = 6;
            this.tabPage1.ToolTipText = "ユーザー一覧";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // cb_user_filter
            // 
            this.cb_user_filter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cb_user_filter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_user_filter.FormattingEnabled = true;
            this.cb_user_filter.Items.AddRange(new object[] {
            "すべて",
            "新着",
            "相互フォロー",
            "自分のみフォロー",
            "相手のみフォロー",
            "フォローなし",
            "キーワード設定なし"});
            this.cb_user_filter.Location = new System.Drawing.Point(3, 427);
            this.cb_user_filter.Name = "cb_user_filter";
            this.cb_user_filter.Size = new System.Drawing.Size(150, 20);
            this.cb_user_filter.TabIndex = 3;
            this.cb_user_filter.SelectedIndexChanged += new System.EventHandler(this.cb_user_filter_SelectedIndexChanged);
            // 
            // txt_user_filter
            // 
            this.txt_user_filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_user_filter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_user_filter.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txt_user_filter.Location = new System.Drawing.Point(158, 428);
            this.txt_user_filter.MaxLength = 1024;
            this.txt_user_filter.Name = "txt_user_filter";
            this.txt_user_filter.Size = new System.Drawing.Size(273, 19);
            this.txt_user_filter.TabIndex = 4;
            this.txt_user_filter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_user_filter_KeyDown);
            this.txt_user_filter.Enter += new System.EventHandler(this.txt_user_filter_Enter);
            this.txt_user_filter.MouseHover += new System.EventHandler(this.txt_status_update_MouseHover);
            // 
            // lv_user_list
            // 
            this.lv_user_list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_user_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader42,
            this.columnHeader7,
            this.columnHeader84,
            this.columnHeader28,
            this.columnHeader71,
            this.columnHeader36,
            this.columnHeader29,
            this.columnHeader68,
            this.columnHeader69,
            this.columnHeader72,
            this.columnHeader70,
            this.columnHeader40,
            this.columnHeader41,
            this.columnHeader85,
            this.columnHeader86});
            this.lv_user_list.ContextMenuStrip = this.popup_user_list;
            this.lv_user_list.FullRowSelect = true;
            this.lv_user_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_user_list.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_user_list.Location = new System.Drawing.Point(0, 0);
            this.lv_user_list.Name = "lv_user_list";
            this.lv_user_list.OwnerDraw = true;
            this.lv_user_list.ShowItemToolTips = true;
            this.lv_user_list.Size = new System.Drawing.Size(434, 423);
            this.lv_user_list.SmallImageList = this.item_height;
            this.lv_user_list.TabIndex = 0;
            this.lv_user_list.UseCompatibleStateImageBehavior = false;
            this.lv_user_list.View = System.Windows.Forms.View.Details;
            this.lv_user_list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_user_list.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.UserList_DrawItem);
            this.lv_user_list.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_user_list.DoubleClick += new System.EventHandler(this.lv_user_list_DoubleClick);
            this.lv_user_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lv_user_list_KeyDown);
            this.lv_user_list.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "id";
            this.columnHeader6.Width = 0;
            // 
            // columnHeader42
            // 
            this.columnHeader42.Text = "user_name";
            this.columnHeader42.Width = 0;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "name";
            this.columnHeader7.Width = 0;
            // 
            // columnHeader84
            // 
            this.columnHeader84.Text = "icon_name";
            this.columnHeader84.Width = 0;
            // 
            // columnHeader28
            // 
            this.columnHeader28.Text = "protected";
            this.columnHeader28.Width = 0;
            // 
            // columnHeader71
            // 
            this.columnHeader71.Text = "follow";
            this.columnHeader71.Width = 0;
            // 
            // columnHeader36
            // 
            this.columnHeader36.Text = "keyword";
            this.columnHeader36.Width = 0;
            // 
            // columnHeader29
            // 
            this.columnHeader29.Text = "friends";
            this.columnHeader29.Width = 0;
            // 
            // columnHeader68
            // 
            this.columnHeader68.Text = "followers";
            this.columnHeader68.Width = 0;
            // 
            // columnHeader69
            // 
            this.columnHeader69.Text = "tweets";
            this.columnHeader69.Width = 0;
            // 
            // columnHeader72
            // 
            this.columnHeader72.Text = "last_update_id";
            this.columnHeader72.Width = 0;
            // 
            // columnHeader70
            // 
            this.columnHeader70.Text = "last_update";
            this.columnHeader70.Width = 0;
            // 
            // columnHeader40
            // 
            this.columnHeader40.Text = "display";
            this.columnHeader40.Width = 0;
            // 
            // columnHeader41
            // 
            this.columnHeader41.Text = "new";
            this.columnHeader41.Width = 0;
            // 
            // columnHeader85
            // 
            this.columnHeader85.Text = "fav_count";
            this.columnHeader85.Width = 0;
            // 
            // columnHeader86
            // 
            this.columnHeader86.Text = "reply_count";
            this.columnHeader86.Width = 0;
            // 
            // popup_user_list
            // 
            this.popup_user_list.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripSeparator13,
            this.キーワードを追加KToolStripMenuItem,
            this.popup_user_edit_keyword,
            this.toolStripSeparator23,
            this.popup_user_to_tweet,
            this.popup_user_to_directmessage,
            this.toolStripSeparator7,
            this.popup_user_userinfo_update,
            this.popup_user_follow_menu,
            this.popup_user_gettimeline,
            this.toolStripSeparator8,
            this.popup_user_userinfo,
            this.popup_user_web,
            this.popup_user_home});
            this.popup_user_list.Name = "popup_user_list";
            this.popup_user_list.Size = new System.Drawing.Size(349, 270);
            this.popup_user_list.Opened += new System.EventHandler(this.popup_user_list_Opened);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_user_sort_new,
            this.popup_user_sort_name,
            this.popup_user_sort_followstat,
            this.popup_user_sort_keyword,
            this.popup_user_sort_following,
            this.popup_user_sort_followers,
            this.popup_user_sort_tweets,
            this.popup_user_sort_last_update,
            this.popup_user_sort_fav_count,
            this.popup_user_sort_reply_count});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(348, 22);
            this.toolStripMenuItem1.Text = "並び替え(&S)";
            // 
            // popup_user_sort_new
            // 
            this.popup_user_sort_new.Name = "popup_user_sort_new";
            this.popup_user_sort_new.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_new.Text = "新着ユーザー(&N)";
            this.popup_user_sort_new.Click += new System.EventHandler(this.popup_user_sort_new_Click);
            // 
            // popup_user_sort_name
            // 
            this.popup_user_sort_name.Name = "popup_user_sort_name";
            this.popup_user_sort_name.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_name.Text = "名前(&N)";
            this.popup_user_sort_name.Click += new System.EventHandler(this.popup_user_sort_name_Click);
            // 
            // popup_user_sort_followstat
            // 
            this.popup_user_sort_followstat.Name = "popup_user_sort_followstat";
            this.popup_user_sort_followstat.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_followstat.Text = "フォロー状態(&S)";
            this.popup_user_sort_followstat.Click += new System.EventHandler(this.popup_user_sort_followstat_Click);
            // 
            // popup_user_sort_keyword
            // 
            this.popup_user_sort_keyword.Name = "popup_user_sort_keyword";
            this.popup_user_sort_keyword.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_keyword.Text = "キーワード(&K)";
            this.popup_user_sort_keyword.Click += new System.EventHandler(this.popup_user_sort_keyword_Click);
            // 
            // popup_user_sort_following
            // 
            this.popup_user_sort_following.Name = "popup_user_sort_following";
            this.popup_user_sort_following.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_following.Text = "フォロー数(&F)";
            this.popup_user_sort_following.Click += new System.EventHandler(this.popup_user_sort_following_Click);
            // 
            // popup_user_sort_followers
            // 
            this.popup_user_sort_followers.Name = "popup_user_sort_followers";
            this.popup_user_sort_followers.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_followers.Text = "被フォロー数(&E)";
            this.popup_user_sort_followers.Click += new System.EventHandler(this.popup_user_sort_followers_Click);
            // 
            // popup_user_sort_tweets
            // 
            this.popup_user_sort_tweets.Name = "popup_user_sort_tweets";
            this.popup_user_sort_tweets.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_tweets.Text = "発言数(&T)";
            this.popup_user_sort_tweets.Click += new System.EventHandler(this.popup_user_sort_tweets_Click);
            // 
            // popup_user_sort_last_update
            // 
            this.popup_user_sort_last_update.Name = "popup_user_sort_last_update";
            this.popup_user_sort_last_update.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_last_update.Text = "最終発言順(&L)";
            this.popup_user_sort_last_update.Click += new System.EventHandler(this.popup_user_sort_last_update_Click);
            // 
            // popup_user_sort_fav_count
            // 
            this.popup_user_sort_fav_count.Name = "popup_user_sort_fav_count";
            this.popup_user_sort_fav_count.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_fav_count.Text = "お気に入り数(&B)";
            this.popup_user_sort_fav_count.Click += new System.EventHandler(this.popup_user_sort_fav_count_Click);
            // 
            // popup_user_sort_reply_count
            // 
            this.popup_user_sort_reply_count.Name = "popup_user_sort_reply_count";
            this.popup_user_sort_reply_count.Size = new System.Drawing.Size(178, 22);
            this.popup_user_sort_reply_count.Text = "Reply カウント(&R)";
            this.popup_user_sort_reply_count.Click += new System.EventHandler(this.popup_user_sort_reply_count_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(345, 6);
            // 
            // キーワードを追加KToolStripMenuItem
            // 
            this.キーワードを追加KToolStripMenuItem.Name = "キーワードを追加KToolStripMenuItem";
            this.キーワードを追加KToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl + K";
            this.キーワードを追加KToolStripMenuItem.Size = new System.Drawing.Size(348, 22);
            this.キーワードを追加KToolStripMenuItem.Text = "キーワードを追加(&K)...";
            this.キーワードを追加KToolStripMenuItem.Click += new System.EventHandler(this.キーワードを追加KToolStripMenuItem_Click);
            // 
            // popup_user_edit_keyword
            // 
            this.popup_user_edit_keyword.Name = "popup_user_edit_keyword";
            this.popup_user_edit_keyword.ShortcutKeyDisplayString = "Ctrl + E";
            this.popup_user_edit_keyword.Size = new System.Drawing.Size(348, 22);
            this.popup_user_edit_keyword.Text = "キーワードを編集(&E)...";
            this.popup_user_edit_keyword.Click += new System.EventHandler(this.popup_user_edit_keyword_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(345, 6);
            // 
            // popup_user_to_tweet
            // 
            this.popup_user_to_tweet.Name = "popup_user_to_tweet";
            this.popup_user_to_tweet.ShortcutKeyDisplayString = "Ctrl + M";
            this.popup_user_to_tweet.Size = new System.Drawing.Size(348, 22);
            this.popup_user_to_tweet.Text = "ユーザーに対して発言する";
            this.popup_user_to_tweet.Click += new System.EventHandler(this.popup_user_to_tweet_Click);
            // 
            // popup_user_to_directmessage
            // 
            this.popup_user_to_directmessage.Name = "popup_user_to_directmessage";
            this.popup_user_to_directmessage.ShortcutKeyDisplayString = "Ctrl + D";
            this.popup_user_to_directmessage.Size = new System.Drawing.Size(348, 22);
            this.popup_user_to_directmessage.Text = "ダイレクトメッセージ";
            this.popup_user_to_directmessage.Click += new System.EventHandler(this.popup_user_to_directmessage_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(345, 6);
            // 
            // popup_user_userinfo_update
            // 
            this.popup_user_userinfo_update.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_user_userinfo_update.Name = "popup_user_userinfo_update";
            this.popup_user_userinfo_update.ShortcutKeyDisplayString = "Ctrl + R";
            this.popup_user_userinfo_update.Size = new System.Drawing.Size(348, 22);
            this.popup_user_userinfo_update.Text = "情報を更新する(&R)";
            this.popup_user_userinfo_update.Click += new System.EventHandler(this.popup_user_userinfo_update_Click);
            // 
            // popup_user_follow_menu
            // 
            this.popup_user_follow_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_user_follow,
            this.popup_user_block,
            this.popup_user_report_spam});
            this.popup_user_follow_menu.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_user_follow_menu.Name = "popup_user_follow_menu";
            this.popup_user_follow_menu.Size = new System.Drawing.Size(348, 22);
            this.popup_user_follow_menu.Text = "フォロー管理(&M)";
            // 
            // popup_user_follow
            // 
            this.popup_user_follow.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_user_follow.Name = "popup_user_follow";
            this.popup_user_follow.Size = new System.Drawing.Size(250, 22);
            this.popup_user_follow.Text = "フォローする(&C)";
            this.popup_user_follow.Click += new System.EventHandler(this.popup_user_follow_Click);
            // 
            // popup_user_block
            // 
            this.popup_user_block.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_user_block.Name = "popup_user_block";
            this.popup_user_block.Size = new System.Drawing.Size(250, 22);
            this.popup_user_block.Text = "ブロックする(&B)";
            this.popup_user_block.Click += new System.EventHandler(this.popup_user_block_Click);
            // 
            // popup_user_report_spam
            // 
            this.popup_user_report_spam.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_user_report_spam.Name = "popup_user_report_spam";
            this.popup_user_report_spam.Size = new System.Drawing.Size(250, 22);
            this.popup_user_report_spam.Text = "スパム報告してブロックする(&S)";
            this.popup_user_report_spam.Click += new System.EventHandler(this.popup_user_report_spam_Click);
            // 
            // popup_user_gettimeline
            // 
            this.popup_user_gettimeline.Name = "popup_user_gettimeline";
            this.popup_user_gettimeline.ShortcutKeyDisplayString = "Ctrl + S";
            this.popup_user_gettimeline.Size = new System.Drawing.Size(348, 22);
            this.popup_user_gettimeline.Text = "ユーザーの発言履歴を検索する(&S)";
            this.popup_user_gettimeline.Click += new System.EventHandler(this.popup_user_gettimeline_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(345, 6);
            // 
            // popup_user_userinfo
            // 
            this.popup_user_userinfo.Name = "popup_user_userinfo";
            this.popup_user_userinfo.ShortcutKeyDisplayString = "Ctrl + U";
            this.popup_user_userinfo.Size = new System.Drawing.Size(348, 22);
            this.popup_user_userinfo.Text = "ユーザー情報を表示(&U)...";
            this.popup_user_userinfo.Click += new System.EventHandler(this.popup_user_userinfo_Click);
            // 
            // popup_user_web
            // 
            this.popup_user_web.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_user_web.Name = "popup_user_web";
            this.popup_user_web.ShortcutKeyDisplayString = "Ctrl + W";
            this.popup_user_web.Size = new System.Drawing.Size(348, 22);
            this.popup_user_web.Text = "ユーザーの web を開く(&W)...";
            this.popup_user_web.Click += new System.EventHandler(this.popup_user_web_Click);
            // 
            // popup_user_home
            // 
            this.popup_user_home.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_user_home.Name = "popup_user_home";
            this.popup_user_home.ShortcutKeyDisplayString = "Ctrl + H";
            this.popup_user_home.Size = new System.Drawing.Size(348, 22);
            this.popup_user_home.Text = "ユーザーの Twitter Home を開く(&U)...";
            this.popup_user_home.Click += new System.EventHandler(this.popup_user_home_Click);
            // 
            // tabpage_event
            // 
            this.tabpage_event.BackColor = System.Drawing.Color.Transparent;
            this.tabpage_event.Controls.Add(this.lv_event);
            this.tabpage_event.ImageIndex = 25;
            this.tabpage_event.Location = new System.Drawing.Point(4, 4);
            this.tabpage_event.Name = "tabpage_event";
            this.tabpage_event.Size = new System.Drawing.Size(434, 453);
            this.tabpage_event.TabIndex = 7;
            this.tabpage_event.ToolTipText = "イベント";
            this.tabpage_event.UseVisualStyleBackColor = true;
            // 
            // lv_event
            // 
            this.lv_event.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lv_event.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader115,
            this.columnHeader116,
            this.columnHeader98,
            this.columnHeader99,
            this.columnHeader100,
            this.columnHeader101,
            this.columnHeader102,
            this.columnHeader103,
            this.columnHeader104,
            this.columnHeader105});
            this.lv_event.ContextMenuStrip = this.popup_event;
            this.lv_event.FullRowSelect = true;
            this.lv_event.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lv_event.HideSelection = false;
            this.lv_event.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.lv_event.Location = new System.Drawing.Point(0, 0);
            this.lv_event.Name = "lv_event";
            this.lv_event.OwnerDraw = true;
            this.lv_event.ShowItemToolTips = true;
            this.lv_event.Size = new System.Drawing.Size(434, 454);
            this.lv_event.SmallImageList = this.item_height;
            this.lv_event.TabIndex = 2;
            this.lv_event.UseCompatibleStateImageBehavior = false;
            this.lv_event.View = System.Windows.Forms.View.Details;
            this.lv_event.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lv_friend_tl_DrawColumnHeader);
            this.lv_event.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.DrawEventItem);
            this.lv_event.SelectedIndexChanged += new System.EventHandler(this.EventList_SelectedIndexChanged);
            this.lv_event.SizeChanged += new System.EventHandler(this.lv_friend_tl_SizeChanged);
            this.lv_event.DoubleClick += new System.EventHandler(this.lv_event_DoubleClick);
            this.lv_event.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EventTab_KeyDown);
            this.lv_event.MouseHover += new System.EventHandler(this.lv_friend_tl_MouseHover);
            // 
            // columnHeader115
            // 
            this.columnHeader115.Tag = "not_read";
            this.columnHeader115.Text = "type";
            this.columnHeader115.Width = 0;
            // 
            // columnHeader116
            // 
            this.columnHeader116.Text = "user_id";
            this.columnHeader116.Width = 0;
            // 
            // columnHeader98
            // 
            this.columnHeader98.Text = "screen_name";
            this.columnHeader98.Width = 0;
            // 
            // columnHeader99
            // 
            this.columnHeader99.Text = "name";
            this.columnHeader99.Width = 0;
            // 
            // columnHeader100
            // 
            this.columnHeader100.Text = "icon_name";
            this.columnHeader100.Width = 0;
            // 
            // columnHeader101
            // 
            this.columnHeader101.Text = "follow_stat";
            this.columnHeader101.Width = 0;
            // 
            // columnHeader102
            // 
            this.columnHeader102.Text = "text";
            this.columnHeader102.Width = 0;
            // 
            // columnHeader103
            // 
            this.columnHeader103.Text = "url";
            this.columnHeader103.Width = 0;
            // 
            // columnHeader104
            // 
            this.columnHeader104.Text = "date";
            this.columnHeader104.Width = 0;
            // 
            // columnHeader105
            // 
            this.columnHeader105.Text = "not_read_flag";
            this.columnHeader105.Width = 0;
            // 
            // popup_event
            // 
            this.popup_event.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_event_comment,
            this.popup_event_directmessage,
            this.toolStripSeparator24,
            this.popup_event_url,
            this.toolStripSeparator25,
            this.popup_event_userinfo,
            this.popup_event_follow,
            this.toolStripSeparator26,
            this.popup_event_readall});
            this.popup_event.Name = "popup_event";
            this.popup_event.Size = new System.Drawing.Size(272, 154);
            this.popup_event.Opened += new System.EventHandler(this.popup_event_Opened);
            // 
            // popup_event_comment
            // 
            this.popup_event_comment.Name = "popup_event_comment";
            this.popup_event_comment.ShortcutKeyDisplayString = "Ctrl + M";
            this.popup_event_comment.Size = new System.Drawing.Size(271, 22);
            this.popup_event_comment.Text = "コメントする(&M)";
            this.popup_event_comment.Click += new System.EventHandler(this.popup_event_comment_Click);
            // 
            // popup_event_directmessage
            // 
            this.popup_event_directmessage.Name = "popup_event_directmessage";
            this.popup_event_directmessage.ShortcutKeyDisplayString = "Ctrl + D";
            this.popup_event_directmessage.Size = new System.Drawing.Size(271, 22);
            this.popup_event_directmessage.Text = "ダイレクトメッセージ(&D)";
            this.popup_event_directmessage.Click += new System.EventHandler(this.popup_event_directmessage_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(268, 6);
            // 
            // popup_event_url
            // 
            this.popup_event_url.Name = "popup_event_url";
            this.popup_event_url.ShortcutKeyDisplayString = "Ctrl + W";
            this.popup_event_url.Size = new System.Drawing.Size(271, 22);
            this.popup_event_url.Text = "URL を開く(&W)...";
            this.popup_event_url.Click += new System.EventHandler(this.popup_event_url_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(268, 6);
            // 
            // popup_event_userinfo
            // 
            this.popup_event_userinfo.Name = "popup_event_userinfo";
            this.popup_event_userinfo.ShortcutKeyDisplayString = "Ctrl + U";
            this.popup_event_userinfo.Size = new System.Drawing.Size(271, 22);
            this.popup_event_userinfo.Text = "ユーザー情報を表示(&U)...";
            this.popup_event_userinfo.Click += new System.EventHandler(this.popup_event_userinfo_Click);
            // 
            // popup_event_follow
            // 
            this.popup_event_follow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_event_follow_create,
            this.popup_event_block,
            this.popup_event_spam});
            this.popup_event_follow.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_event_follow.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.popup_event_follow.Name = "popup_event_follow";
            this.popup_event_follow.Size = new System.Drawing.Size(271, 22);
            this.popup_event_follow.Text = "フォロー管理(&M)";
            // 
            // popup_event_follow_create
            // 
            this.popup_event_follow_create.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_event_follow_create.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.popup_event_follow_create.Name = "popup_event_follow_create";
            this.popup_event_follow_create.Size = new System.Drawing.Size(250, 22);
            this.popup_event_follow_create.Text = "フォローする(&C)";
            this.popup_event_follow_create.Click += new System.EventHandler(this.popup_event_follow_create_Click);
            // 
            // popup_event_block
            // 
            this.popup_event_block.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_event_block.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.popup_event_block.Name = "popup_event_block";
            this.popup_event_block.Size = new System.Drawing.Size(250, 22);
            this.popup_event_block.Text = "ブロックする(&B)";
            this.popup_event_block.Click += new System.EventHandler(this.popup_event_block_Click);
            // 
            // popup_event_spam
            // 
            this.popup_event_spam.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_event_spam.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.popup_event_spam.Name = "popup_event_spam";
            this.popup_event_spam.Size = new System.Drawing.Size(250, 22);
            this.popup_event_spam.Text = "スパム報告してブロックする(&S)";
            this.popup_event_spam.Click += new System.EventHandler(this.popup_event_spam_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(268, 6);
            // 
            // popup_event_readall
            // 
            this.popup_event_readall.Name = "popup_event_readall";
            this.popup_event_readall.ShortcutKeyDisplayString = "Ctrl + A";
            this.popup_event_readall.Size = new System.Drawing.Size(271, 22);
            this.popup_event_readall.Text = "すべて既読にする(&A)";
            this.popup_event_readall.Click += new System.EventHandler(this.popup_event_readall_Click);
            // 
            // tab_icon
            // 
            this.tab_icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tab_icon.ImageStream")));
            this.tab_icon.TransparentColor = System.Drawing.Color.Transparent;
            this.tab_icon.Images.SetKeyName(0, "tab_home.png");
            this.tab_icon.Images.SetKeyName(1, "tab_reply.png");
            this.tab_icon.Images.SetKeyName(2, "favorite.png");
            this.tab_icon.Images.SetKeyName(3, "tab_directmessage.png");
            this.tab_icon.Images.SetKeyName(4, "tab_search.png");
            this.tab_icon.Images.SetKeyName(5, "tab_user.png");
            this.tab_icon.Images.SetKeyName(6, "tab_archives.png");
            this.tab_icon.Images.SetKeyName(7, "c01.png");
            this.tab_icon.Images.SetKeyName(8, "c02.png");
            this.tab_icon.Images.SetKeyName(9, "c03.png");
            this.tab_icon.Images.SetKeyName(10, "c04.png");
            this.tab_icon.Images.SetKeyName(11, "c05.png");
            this.tab_icon.Images.SetKeyName(12, "c06.png");
            this.tab_icon.Images.SetKeyName(13, "c07.png");
            this.tab_icon.Images.SetKeyName(14, "c08.png");
            this.tab_icon.Images.SetKeyName(15, "c09.png");
            this.tab_icon.Images.SetKeyName(16, "c10.png");
            this.tab_icon.Images.SetKeyName(17, "c11.png");
            this.tab_icon.Images.SetKeyName(18, "c12.png");
            this.tab_icon.Images.SetKeyName(19, "c13.png");
            this.tab_icon.Images.SetKeyName(20, "c14.png");
            this.tab_icon.Images.SetKeyName(21, "c15.png");
            this.tab_icon.Images.SetKeyName(22, "c16.png");
            this.tab_icon.Images.SetKeyName(23, "c17.png");
            this.tab_icon.Images.SetKeyName(24, "c18.png");
            this.tab_icon.Images.SetKeyName(25, "event.png");
            // 
            // statusbar
            // 
            this.statusbar.BackColor = System.Drawing.Color.Transparent;
            this.statusbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sb_lb_timeline_info,
            this.sb_lb_api_limit,
            this.sb_lb_server_status});
            this.statusbar.Location = new System.Drawing.Point(0, 652);
            this.statusbar.Name = "statusbar";
            this.statusbar.ShowItemToolTips = true;
            this.statusbar.Size = new System.Drawing.Size(442, 26);
            this.statusbar.TabIndex = 5;
            this.statusbar.Text = "statusStrip1";
            // 
            // sb_lb_timeline_info
            // 
            this.sb_lb_timeline_info.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sb_lb_timeline_info.Margin = new System.Windows.Forms.Padding(2);
            this.sb_lb_timeline_info.Name = "sb_lb_timeline_info";
            this.sb_lb_timeline_info.Size = new System.Drawing.Size(304, 22);
            this.sb_lb_timeline_info.Spring = true;
            this.sb_lb_timeline_info.Text = "起動準備中...";
            this.sb_lb_timeline_info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sb_lb_api_limit
            // 
            this.sb_lb_api_limit.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.sb_lb_api_limit.Image = global::twitterapitest.Properties.Resources.use_api;
            this.sb_lb_api_limit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sb_lb_api_limit.Margin = new System.Windows.Forms.Padding(2);
            this.sb_lb_api_limit.Name = "sb_lb_api_limit";
            this.sb_lb_api_limit.Size = new System.Drawing.Size(47, 22);
            this.sb_lb_api_limit.Text = "0/0";
            // 
            // sb_lb_server_status
            // 
            this.sb_lb_server_status.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.sb_lb_server_status.Image = global::twitterapitest.Properties.Resources.server_ok;
            this.sb_lb_server_status.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sb_lb_server_status.Margin = new System.Windows.Forms.Padding(2);
            this.sb_lb_server_status.Name = "sb_lb_server_status";
            this.sb_lb_server_status.Size = new System.Drawing.Size(64, 22);
            this.sb_lb_server_status.Text = "稼働中";
            this.sb_lb_server_status.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lb_my_name
            // 
            this.lb_my_name.AutoSize = true;
            this.lb_my_name.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_my_name.Location = new System.Drawing.Point(58, 3);
            this.lb_my_name.Name = "lb_my_name";
            this.lb_my_name.Size = new System.Drawing.Size(81, 16);
            this.lb_my_name.TabIndex = 6;
            this.lb_my_name.Text = "username";
            // 
            // lb_post_counter
            // 
            this.lb_post_counter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_post_counter.BackColor = System.Drawing.Color.Transparent;
            this.lb_post_counter.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_post_counter.ForeColor = System.Drawing.Color.Black;
            this.lb_post_counter.Location = new System.Drawing.Point(354, 31);
            this.lb_post_counter.Name = "lb_post_counter";
            this.lb_post_counter.Size = new System.Drawing.Size(84, 20);
            this.lb_post_counter.TabIndex = 9;
            this.lb_post_counter.Text = "140";
            this.lb_post_counter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pn_reply_info
            // 
            this.pn_reply_info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_reply_info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_reply_info.Controls.Add(this.btn_reply_cancel);
            this.pn_reply_info.Controls.Add(this.lb_reply_status);
            this.pn_reply_info.Controls.Add(this.pic_reply_icon);
            this.pn_reply_info.Controls.Add(this.lb_reply_target);
            this.pn_reply_info.Location = new System.Drawing.Point(0, 173);
            this.pn_reply_info.Name = "pn_reply_info";
            this.pn_reply_info.Size = new System.Drawing.Size(442, 137);
            this.pn_reply_info.TabIndex = 10;
            this.pn_reply_info.Visible = false;
            // 
            // btn_reply_cancel
            // 
            this.btn_reply_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_reply_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_reply_cancel.Location = new System.Drawing.Point(397, 10);
            this.btn_reply_cancel.Name = "btn_reply_cancel";
            this.btn_reply_cancel.Size = new System.Drawing.Size(24, 24);
            this.btn_reply_cancel.TabIndex = 3;
            this.btn_reply_cancel.Text = "×";
            this.btn_reply_cancel.UseVisualStyleBackColor = true;
            this.btn_reply_cancel.Click += new System.EventHandler(this.btn_reply_cancel_Click);
            // 
            // lb_reply_status
            // 
            this.lb_reply_status.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_reply_status.BackColor = System.Drawing.SystemColors.Window;
            this.lb_reply_status.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_reply_status.Location = new System.Drawing.Point(81, 38);
            this.lb_reply_status.Name = "lb_reply_status";
            this.lb_reply_status.Padding = new System.Windows.Forms.Padding(5);
            this.lb_reply_status.Size = new System.Drawing.Size(340, 80);
            this.lb_reply_status.TabIndex = 2;
            this.lb_reply_status.Text = "返信元発言";
            this.lb_reply_status.UseMnemonic = false;
            // 
            // pic_reply_icon
            // 
            this.pic_reply_icon.Location = new System.Drawing.Point(18, 38);
            this.pic_reply_icon.Name = "pic_reply_icon";
            this.pic_reply_icon.Size = new System.Drawing.Size(48, 48);
            this.pic_reply_icon.TabIndex = 1;
            this.pic_reply_icon.TabStop = false;
            // 
            // lb_reply_target
            // 
            this.lb_reply_target.AutoSize = true;
            this.lb_reply_target.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_reply_target.Location = new System.Drawing.Point(15, 10);
            this.lb_reply_target.Name = "lb_reply_target";
            this.lb_reply_target.Size = new System.Drawing.Size(104, 14);
            this.lb_reply_target.TabIndex = 0;
            this.lb_reply_target.Text = "○○へ返信する";
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.更新UToolStripMenuItem,
            this.menu_tab,
            this.menu_link,
            this.menu_help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(442, 26);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MenuActivate += new System.EventHandler(this.menuStrip1_MenuActivate);
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_file_option,
            this.toolStripSeparator14,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // menu_file_option
            // 
            this.menu_file_option.Name = "menu_file_option";
            this.menu_file_option.ShortcutKeyDisplayString = "F9";
            this.menu_file_option.Size = new System.Drawing.Size(170, 22);
            this.menu_file_option.Text = "設定(&O)...";
            this.menu_file_option.Click += new System.EventHandler(this.menu_file_option_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(167, 6);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.ShortcutKeyDisplayString = "Alt + Q";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.終了XToolStripMenuItem.Text = "終了(&Q)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // 更新UToolStripMenuItem
            // 
            this.更新UToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.タイムラインTToolStripMenuItem,
            this.返信RToolStripMenuItem,
            this.ダイレクトメッセージDToolStripMenuItem,
            this.フォロー情報FToolStripMenuItem,
            this.toolStripSeparator5,
            this.すべて更新AToolStripMenuItem});
            this.更新UToolStripMenuItem.Name = "更新UToolStripMenuItem";
            this.更新UToolStripMenuItem.Size = new System.Drawing.Size(63, 22);
            this.更新UToolStripMenuItem.Text = "更新(&U)";
            // 
            // タイムラインTToolStripMenuItem
            // 
            this.タイムラインTToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.use_api;
            this.タイムラインTToolStripMenuItem.Name = "タイムラインTToolStripMenuItem";
            this.タイムラインTToolStripMenuItem.ShortcutKeyDisplayString = "F5";
            this.タイムラインTToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.タイムラインTToolStripMenuItem.Text = "タイムライン(&T)";
            this.タイムラインTToolStripMenuItem.Click += new System.EventHandler(this.menu_file_update_timeline_Click);
            // 
            // 返信RToolStripMenuItem
            // 
            this.返信RToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.use_api;
            this.返信RToolStripMenuItem.Name = "返信RToolStripMenuItem";
            this.返信RToolStripMenuItem.ShortcutKeyDisplayString = "F6";
            this.返信RToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.返信RToolStripMenuItem.Text = "返信(&R)";
            this.返信RToolStripMenuItem.Click += new System.EventHandler(this.menu_file_update_reply_Click);
            // 
            // ダイレクトメッセージDToolStripMenuItem
            // 
            this.ダイレクトメッセージDToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.use_api;
            this.ダイレクトメッセージDToolStripMenuItem.Name = "ダイレクトメッセージDToolStripMenuItem";
            this.ダイレクトメッセージDToolStripMenuItem.ShortcutKeyDisplayString = "F7";
            this.ダイレクトメッセージDToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.ダイレクトメッセージDToolStripMenuItem.Text = "ダイレクトメッセージ(&D)";
            this.ダイレクトメッセージDToolStripMenuItem.Click += new System.EventHandler(this.menu_file_update_dm_Click);
            // 
            // フォロー情報FToolStripMenuItem
            // 
            this.フォロー情報FToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.use_api;
            this.フォロー情報FToolStripMenuItem.Name = "フォロー情報FToolStripMenuItem";
            this.フォロー情報FToolStripMenuItem.ShortcutKeyDisplayString = "F8";
            this.フォロー情報FToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.フォロー情報FToolStripMenuItem.Text = "フォロー情報(&F)";
            this.フォロー情報FToolStripMenuItem.Click += new System.EventHandler(this.menu_file_update_follow_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(234, 6);
            // 
            // すべて更新AToolStripMenuItem
            // 
            this.すべて更新AToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.use_api;
            this.すべて更新AToolStripMenuItem.Name = "すべて更新AToolStripMenuItem";
            this.すべて更新AToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.すべて更新AToolStripMenuItem.Text = "すべて更新(&A)";
            this.すべて更新AToolStripMenuItem.Click += new System.EventHandler(this.menu_file_update_all_Click);
            // 
            // menu_tab
            // 
            this.menu_tab.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_tab_move_prev,
            this.menu_tab_move_next,
            this.menu_tab_move,
            this.menu_tab_read_all,
            this.toolStripSeparator10,
            this.タブを追加AtCtrlTToolStripMenuItem,
            this.toolStripSeparator9,
            this.menu_tab_nameedit,
            this.menu_tab_settings,
            this.menu_tab_selecteddelete});
            this.menu_tab.Name = "menu_tab";
            this.menu_tab.Size = new System.Drawing.Size(62, 22);
            this.menu_tab.Text = "タブ(&T)";
            // 
            // menu_tab_move_prev
            // 
            this.menu_tab_move_prev.Name = "menu_tab_move_prev";
            this.menu_tab_move_prev.ShortcutKeyDisplayString = "Ctrl + Shift + Tab";
            this.menu_tab_move_prev.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_move_prev.Text = "前のタブ(&P)";
            this.menu_tab_move_prev.Click += new System.EventHandler(this.menu_tab_move_prev_Click);
            // 
            // menu_tab_move_next
            // 
            this.menu_tab_move_next.Name = "menu_tab_move_next";
            this.menu_tab_move_next.ShortcutKeyDisplayString = "Ctrl + Tab";
            this.menu_tab_move_next.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_move_next.Text = "次のタブ(&N)";
            this.menu_tab_move_next.Click += new System.EventHandler(this.menu_tab_move_next_Click);
            // 
            // menu_tab_move
            // 
            this.menu_tab_move.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_tab_move_timeline,
            this.menu_tab_move_reply,
            this.menu_tab_move_archives,
            this.menu_tab_move_favorite,
            this.menu_tab_move_dm,
            this.menu_tab_move_search,
            this.menu_tab_move_userlist,
            this.menu_tab_move_event,
            this.toolStripSeparator12,
            this.menu_tab_move_append});
            this.menu_tab_move.Name = "menu_tab_move";
            this.menu_tab_move.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_move.Text = "タブを移動(&M)";
            // 
            // menu_tab_move_timeline
            // 
            this.menu_tab_move_timeline.Image = global::twitterapitest.Properties.Resources.tab_home;
            this.menu_tab_move_timeline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_timeline.Name = "menu_tab_move_timeline";
            this.menu_tab_move_timeline.ShortcutKeyDisplayString = "Ctrl + 1";
            this.menu_tab_move_timeline.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_timeline.Text = "タイムライン(&T)";
            this.menu_tab_move_timeline.Click += new System.EventHandler(this.menu_tab_move_timeline_Click);
            // 
            // menu_tab_move_reply
            // 
            this.menu_tab_move_reply.Image = global::twitterapitest.Properties.Resources.tab_reply;
            this.menu_tab_move_reply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_reply.Name = "menu_tab_move_reply";
            this.menu_tab_move_reply.ShortcutKeyDisplayString = "Ctrl + 2";
            this.menu_tab_move_reply.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_reply.Text = "返信(&R)";
            this.menu_tab_move_reply.Click += new System.EventHandler(this.menu_tab_move_reply_Click);
            // 
            // menu_tab_move_archives
            // 
            this.menu_tab_move_archives.Image = global::twitterapitest.Properties.Resources.tab_archives;
            this.menu_tab_move_archives.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_archives.Name = "menu_tab_move_archives";
            this.menu_tab_move_archives.ShortcutKeyDisplayString = "Ctrl + 3";
            this.menu_tab_move_archives.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_archives.Text = "発言履歴(&H)";
            this.menu_tab_move_archives.Click += new System.EventHandler(this.menu_tab_move_archives_Click);
            // 
            // menu_tab_move_favorite
            // 
            this.menu_tab_move_favorite.Image = global::twitterapitest.Properties.Resources.favorite;
            this.menu_tab_move_favorite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_favorite.Name = "menu_tab_move_favorite";
            this.menu_tab_move_favorite.ShortcutKeyDisplayString = "Ctrl + 4";
            this.menu_tab_move_favorite.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_favorite.Text = "お気に入り(&F)";
            this.menu_tab_move_favorite.Click += new System.EventHandler(this.menu_tab_move_favorite_Click);
            // 
            // menu_tab_move_dm
            // 
            this.menu_tab_move_dm.Image = global::twitterapitest.Properties.Resources.tab_directmessage;
            this.menu_tab_move_dm.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_dm.Name = "menu_tab_move_dm";
            this.menu_tab_move_dm.ShortcutKeyDisplayString = "Ctrl + 5";
            this.menu_tab_move_dm.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_dm.Text = "ダイレクトメッセージ(&D)";
            this.menu_tab_move_dm.Click += new System.EventHandler(this.menu_tab_move_dm_Click);
            // 
            // menu_tab_move_search
            // 
            this.menu_tab_move_search.Image = global::twitterapitest.Properties.Resources.tab_search;
            this.menu_tab_move_search.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_search.Name = "menu_tab_move_search";
            this.menu_tab_move_search.ShortcutKeyDisplayString = "Ctrl + 6";
            this.menu_tab_move_search.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_search.Text = "キーワード検索(&S)";
            this.menu_tab_move_search.Click += new System.EventHandler(this.menu_tab_move_search_Click);
            // 
            // menu_tab_move_userlist
            // 
            this.menu_tab_move_userlist.Image = global::twitterapitest.Properties.Resources.tab_user;
            this.menu_tab_move_userlist.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_userlist.Name = "menu_tab_move_userlist";
            this.menu_tab_move_userlist.ShortcutKeyDisplayString = "Ctrl + 7";
            this.menu_tab_move_userlist.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_userlist.Text = "ユーザー一覧(&U)";
            this.menu_tab_move_userlist.Click += new System.EventHandler(this.menu_tab_move_userlist_Click);
            // 
            // menu_tab_move_event
            // 
            this.menu_tab_move_event.Image = global::twitterapitest.Properties.Resources._event;
            this.menu_tab_move_event.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menu_tab_move_event.Name = "menu_tab_move_event";
            this.menu_tab_move_event.ShortcutKeyDisplayString = "Ctrl + 8";
            this.menu_tab_move_event.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_event.Text = "イベント(&E)";
            this.menu_tab_move_event.Click += new System.EventHandler(this.menu_tab_move_event_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(266, 6);
            // 
            // menu_tab_move_append
            // 
            this.menu_tab_move_append.Name = "menu_tab_move_append";
            this.menu_tab_move_append.Size = new System.Drawing.Size(269, 22);
            this.menu_tab_move_append.Text = "追加されたタブ(&A)";
            // 
            // menu_tab_read_all
            // 
            this.menu_tab_read_all.Name = "menu_tab_read_all";
            this.menu_tab_read_all.ShortcutKeyDisplayString = "Ctrl + A";
            this.menu_tab_read_all.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_read_all.Text = "選択タブ内をすべて既読にする(&R)";
            this.menu_tab_read_all.Click += new System.EventHandler(this.menu_tab_read_all_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(314, 6);
            // 
            // タブを追加AtCtrlTToolStripMenuItem
            // 
            this.タブを追加AtCtrlTToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txt_addtab_screen_name,
            this.txt_addtab_keyword,
            this.menu_tab_addcustomtab});
            this.タブを追加AtCtrlTToolStripMenuItem.Name = "タブを追加AtCtrlTToolStripMenuItem";
            this.タブを追加AtCtrlTToolStripMenuItem.Size = new System.Drawing.Size(317, 22);
            this.タブを追加AtCtrlTToolStripMenuItem.Text = "タブを追加(&A)";
            // 
            // txt_addtab_screen_name
            // 
            this.txt_addtab_screen_name.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_addtab_screen_name.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txt_addtab_screen_name.Name = "txt_addtab_screen_name";
            this.txt_addtab_screen_name.Size = new System.Drawing.Size(150, 25);
            this.txt_addtab_screen_name.Text = "(ユーザー ID を入力)";
            this.txt_addtab_screen_name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_addtab_screen_name_KeyDown);
            // 
            // txt_addtab_keyword
            // 
            this.txt_addtab_keyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_addtab_keyword.ForeColor = System.Drawing.SystemColors.GrayText;
            this.txt_addtab_keyword.Name = "txt_addtab_keyword";
            this.txt_addtab_keyword.Size = new System.Drawing.Size(150, 25);
            this.txt_addtab_keyword.Text = "(キーワードを入力)";
            this.txt_addtab_keyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_addtab_keyword_KeyDown);
            // 
            // menu_tab_addcustomtab
            // 
            this.menu_tab_addcustomtab.Name = "menu_tab_addcustomtab";
            this.menu_tab_addcustomtab.ShortcutKeyDisplayString = "F4";
            this.menu_tab_addcustomtab.Size = new System.Drawing.Size(212, 22);
            this.menu_tab_addcustomtab.Text = "抽出条件を指定(&R)...";
            this.menu_tab_addcustomtab.Click += new System.EventHandler(this.menu_tab_addcustomtab_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(314, 6);
            // 
            // menu_tab_nameedit
            // 
            this.menu_tab_nameedit.Name = "menu_tab_nameedit";
            this.menu_tab_nameedit.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_nameedit.Text = "選択タブの名前を変更(&C)...";
            this.menu_tab_nameedit.Click += new System.EventHandler(this.menu_tab_nameedit_Click);
            // 
            // menu_tab_settings
            // 
            this.menu_tab_settings.Name = "menu_tab_settings";
            this.menu_tab_settings.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_settings.Text = "選択タブの詳細設定(&S)...";
            this.menu_tab_settings.Click += new System.EventHandler(this.menu_tab_settings_Click);
            // 
            // menu_tab_selecteddelete
            // 
            this.menu_tab_selecteddelete.Name = "menu_tab_selecteddelete";
            this.menu_tab_selecteddelete.Size = new System.Drawing.Size(317, 22);
            this.menu_tab_selecteddelete.Text = "選択タブを削除(&D)";
            this.menu_tab_selecteddelete.Click += new System.EventHandler(this.menu_tab_selecteddelete_Click);
            // 
            // menu_link
            // 
            this.menu_link.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_link_twitter_home,
            this.toolStripMenuItem3,
            this.toolStripMenuItem6,
            this.menu_link_lists,
            this.toolStripSeparator17,
            this.menu_link_edit,
            this.toolStripSeparator1});
            this.menu_link.Name = "menu_link";
            this.menu_link.Size = new System.Drawing.Size(73, 22);
            this.menu_link.Text = "リンク(&L)";
            // 
            // menu_link_twitter_home
            // 
            this.menu_link_twitter_home.Image = global::twitterapitest.Properties.Resources.web;
            this.menu_link_twitter_home.Name = "menu_link_twitter_home";
            this.menu_link_twitter_home.ShortcutKeyDisplayString = "";
            this.menu_link_twitter_home.Size = new System.Drawing.Size(215, 22);
            this.menu_link_twitter_home.Text = "Twitter ホーム(&H)";
            this.menu_link_twitter_home.Click += new System.EventHandler(this.menu_link_twitter_home_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Image = global::twitterapitest.Properties.Resources.web;
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.ShortcutKeyDisplayString = "";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItem3.Text = "フォローユーザー一覧(&U)";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.menu_link_twitter_following_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = global::twitterapitest.Properties.Resources.web;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShortcutKeyDisplayString = "";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(215, 22);
            this.toolStripMenuItem6.Text = "フォロワー一覧(&F)";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.menu_link_twitter_followers_Click);
            // 
            // menu_link_lists
            // 
            this.menu_link_lists.Image = global::twitterapitest.Properties.Resources.web;
            this.menu_link_lists.Name = "menu_link_lists";
            this.menu_link_lists.Size = new System.Drawing.Size(215, 22);
            this.menu_link_lists.Text = "リスト一覧(&L)";
            this.menu_link_lists.Click += new System.EventHandler(this.menu_link_twitter_lists_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(212, 6);
            // 
            // menu_link_edit
            // 
            this.menu_link_edit.Name = "menu_link_edit";
            this.menu_link_edit.Size = new System.Drawing.Size(215, 22);
            this.menu_link_edit.Text = "リンクを編集(&E)...";
            this.menu_link_edit.Click += new System.EventHandler(this.menu_link_edit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // menu_help
            // 
            this.menu_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.マニュアルToolStripMenuItem,
            this.サポートページToolStripMenuItem,
            this.バグ報告要望などこちらからどうぞToolStripMenuItem,
            this.menu_help_versioninfo});
            this.menu_help.Name = "menu_help";
            this.menu_help.Size = new System.Drawing.Size(75, 22);
            this.menu_help.Text = "ヘルプ(&H)";
            // 
            // マニュアルToolStripMenuItem
            // 
            this.マニュアルToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.web;
            this.マニュアルToolStripMenuItem.Name = "マニュアルToolStripMenuItem";
            this.マニュアルToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.マニュアルToolStripMenuItem.Text = "マニュアル(&M)";
            this.マニュアルToolStripMenuItem.Click += new System.EventHandler(this.menu_link_manual_Click);
            // 
            // サポートページToolStripMenuItem
            // 
            this.サポートページToolStripMenuItem.Image = global::twitterapitest.Properties.Resources.web;
            this.サポートページToolStripMenuItem.Name = "サポートページToolStripMenuItem";
            this.サポートページToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.サポートページToolStripMenuItem.Text = "サポートページ(&S)";
            this.サポートページToolStripMenuItem.Click += new System.EventHandler(this.menu_link_supportpage_Click);
            // 
            // バグ報告要望などこちらからどうぞToolStripMenuItem
            // 
            this.バグ報告要望などこちらからどうぞToolStripMenuItem.Name = "バグ報告要望などこちらからどうぞToolStripMenuItem";
            this.バグ報告要望などこちらからどうぞToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.バグ報告要望などこちらからどうぞToolStripMenuItem.Text = "バグ報告、要望などはこちらからどうぞ(&R)";
            this.バグ報告要望などこちらからどうぞToolStripMenuItem.Click += new System.EventHandler(this.menu_link_message_to_dev_Click);
            // 
            // menu_help_versioninfo
            // 
            this.menu_help_versioninfo.Name = "menu_help_versioninfo";
            this.menu_help_versioninfo.Size = new System.Drawing.Size(310, 22);
            this.menu_help_versioninfo.Text = "バージョン情報(&V)...";
            this.menu_help_versioninfo.Click += new System.EventHandler(this.menu_help_versioninfo_Click);
            // 
            // pn_my_status
            // 
            this.pn_my_status.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_my_status.BackColor = System.Drawing.Color.Transparent;
            this.pn_my_status.Controls.Add(this.pictureBox4);
            this.pn_my_status.Controls.Add(this.pictureBox3);
            this.pn_my_status.Controls.Add(this.pictureBox2);
            this.pn_my_status.Controls.Add(this.lb_my_listed);
            this.pn_my_status.Controls.Add(this.pictureBox1);
            this.pn_my_status.Controls.Add(this.lb_my_tweets);
            this.pn_my_status.Controls.Add(this.lb_my_followers);
            this.pn_my_status.Controls.Add(this.lb_my_following);
            this.pn_my_status.Controls.Add(this.pic_my_icon);
            this.pn_my_status.Controls.Add(this.lb_my_name);
            this.pn_my_status.Controls.Add(this.txt_status_info);
            this.pn_my_status.Controls.Add(this.lb_post_counter);
            this.pn_my_status.Controls.Add(this.txt_status_update);
            this.pn_my_status.Controls.Add(this.btn_status_update);
            this.pn_my_status.Location = new System.Drawing.Point(0, 27);
            this.pn_my_status.Name = "pn_my_status";
            this.pn_my_status.Size = new System.Drawing.Size(442, 144);
            this.pn_my_status.TabIndex = 13;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::twitterapitest.Properties.Resources.listed;
            this.pictureBox4.InitialImage = null;
            this.pictureBox4.Location = new System.Drawing.Point(211, 31);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(12, 12);
            this.pictureBox4.TabIndex = 10;
            this.pictureBox4.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox4, "被リスト数");
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::twitterapitest.Properties.Resources.stat_tweets;
            this.pictureBox3.InitialImage = null;
            this.pictureBox3.Location = new System.Drawing.Point(286, 31);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(12, 12);
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "tweets(投稿数)");
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::twitterapitest.Properties.Resources.stat_followers;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new System.Drawing.Point(136, 31);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(12, 12);
            this.pictureBox2.TabIndex = 10;
            this.pictureBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox2, "followers(フォローされている人数)");
            // 
            // lb_my_listed
            // 
            this.lb_my_listed.AutoSize = true;
            this.lb_my_listed.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_my_listed.Location = new System.Drawing.Point(229, 31);
            this.lb_my_listed.Name = "lb_my_listed";
            this.lb_my_listed.Size = new System.Drawing.Size(42, 14);
            this.lb_my_listed.TabIndex = 8;
            this.lb_my_listed.Text = "00000";
            this.toolTip1.SetToolTip(this.lb_my_listed, "被リスト数");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::twitterapitest.Properties.Resources.stat_following;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(61, 31);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(12, 12);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox1, "following(フォローしている人数)");
            // 
            // lb_my_tweets
            // 
            this.lb_my_tweets.AutoSize = true;
            this.lb_my_tweets.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_my_tweets.Location = new System.Drawing.Point(304, 31);
            this.lb_my_tweets.Name = "lb_my_tweets";
            this.lb_my_tweets.Size = new System.Drawing.Size(42, 14);
            this.lb_my_tweets.TabIndex = 8;
            this.lb_my_tweets.Text = "00000";
            this.toolTip1.SetToolTip(this.lb_my_tweets, "tweets(投稿数)");
            // 
            // lb_my_followers
            // 
            this.lb_my_followers.AutoSize = true;
            this.lb_my_followers.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_my_followers.Location = new System.Drawing.Point(154, 31);
            this.lb_my_followers.Name = "lb_my_followers";
            this.lb_my_followers.Size = new System.Drawing.Size(35, 14);
            this.lb_my_followers.TabIndex = 8;
            this.lb_my_followers.Text = "0000";
            this.toolTip1.SetToolTip(this.lb_my_followers, "followers(フォローされている人数)");
            // 
            // lb_my_following
            // 
            this.lb_my_following.AutoSize = true;
            this.lb_my_following.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_my_following.Location = new System.Drawing.Point(79, 31);
            this.lb_my_following.Name = "lb_my_following";
            this.lb_my_following.Size = new System.Drawing.Size(35, 14);
            this.lb_my_following.TabIndex = 8;
            this.lb_my_following.Text = "0000";
            this.toolTip1.SetToolTip(this.lb_my_following, "following(フォローしている人数)");
            // 
            // pic_my_icon
            // 
            this.pic_my_icon.Location = new System.Drawing.Point(4, 3);
            this.pic_my_icon.Name = "pic_my_icon";
            this.pic_my_icon.Size = new System.Drawing.Size(48, 48);
            this.pic_my_icon.TabIndex = 7;
            this.pic_my_icon.TabStop = false;
            this.pic_my_icon.Click += new System.EventHandler(this.pic_my_icon_Click);
            // 
            // txt_status_info
            // 
            this.txt_status_info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_status_info.BackColor = System.Drawing.SystemColors.Control;
            this.txt_status_info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_status_info.ContextMenuStrip = this.popup_status_info;
            this.txt_status_info.Location = new System.Drawing.Point(4, 100);
            this.txt_status_info.MaxLength = 2048;
            this.txt_status_info.Multiline = true;
            this.txt_status_info.Name = "txt_status_info";
            this.txt_status_info.ReadOnly = true;
            this.txt_status_info.Size = new System.Drawing.Size(434, 40);
            this.txt_status_info.TabIndex = 15;
            this.txt_status_info.TabStop = false;
            this.txt_status_info.Text = "(発言がありません)";
            this.txt_status_info.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_status_info_KeyDown);
            // 
            // popup_status_info
            // 
            this.popup_status_info.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popup_status_info_copy,
            this.popup_status_info_selectall,
            this.toolStripSeparator21,
            this.popup_status_info_google,
            this.popup_status_info_wikipedia,
            this.popup_status_info_search});
            this.popup_status_info.Name = "popup_status_info";
            this.popup_status_info.Size = new System.Drawing.Size(254, 120);
            this.popup_status_info.Opened += new System.EventHandler(this.popup_status_info_Opened);
            // 
            // popup_status_info_copy
            // 
            this.popup_status_info_copy.Name = "popup_status_info_copy";
            this.popup_status_info_copy.ShortcutKeyDisplayString = "Ctrl + C";
            this.popup_status_info_copy.Size = new System.Drawing.Size(253, 22);
            this.popup_status_info_copy.Text = "コピー(&C)";
            this.popup_status_info_copy.Click += new System.EventHandler(this.popup_status_info_copy_Click);
            // 
            // popup_status_info_selectall
            // 
            this.popup_status_info_selectall.Name = "popup_status_info_selectall";
            this.popup_status_info_selectall.ShortcutKeyDisplayString = "Ctrl + A";
            this.popup_status_info_selectall.Size = new System.Drawing.Size(253, 22);
            this.popup_status_info_selectall.Text = "すべて選択(&A)";
            this.popup_status_info_selectall.Click += new System.EventHandler(this.popup_status_info_selectall_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(250, 6);
            // 
            // popup_status_info_google
            // 
            this.popup_status_info_google.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_status_info_google.Name = "popup_status_info_google";
            this.popup_status_info_google.ShortcutKeyDisplayString = "Ctrl + G";
            this.popup_status_info_google.Size = new System.Drawing.Size(253, 22);
            this.popup_status_info_google.Text = "Google で検索(&G)";
            this.popup_status_info_google.Click += new System.EventHandler(this.popup_status_info_google_Click);
            // 
            // popup_status_info_wikipedia
            // 
            this.popup_status_info_wikipedia.Image = global::twitterapitest.Properties.Resources.web;
            this.popup_status_info_wikipedia.Name = "popup_status_info_wikipedia";
            this.popup_status_info_wikipedia.ShortcutKeyDisplayString = "Ctrl + W";
            this.popup_status_info_wikipedia.Size = new System.Drawing.Size(253, 22);
            this.popup_status_info_wikipedia.Text = "Wikipedia で検索(&W)";
            this.popup_status_info_wikipedia.Click += new System.EventHandler(this.popup_status_info_wikipedia_Click);
            // 
            // popup_status_info_search
            // 
            this.popup_status_info_search.Image = global::twitterapitest.Properties.Resources.use_api;
            this.popup_status_info_search.Name = "popup_status_info_search";
            this.popup_status_info_search.ShortcutKeyDisplayString = "Ctrl + S";
            this.popup_status_info_search.Size = new System.Drawing.Size(253, 22);
            this.popup_status_info_search.Text = "Twitter で検索(&S)";
            this.popup_status_info_search.Click += new System.EventHandler(this.popup_status_info_search_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.ContextMenuStrip = this.notify_popup;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "quavevo";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // notify_popup
            // 
            this.notify_popup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.notify_popup_timeline,
            this.notify_popup_reply,
            this.notify_popup_archives,
            this.notify_popup_favorites,
            this.notify_popup_directmessage,
            this.notify_popup_search,
            this.notify_popup_userlist,
            this.notify_popup_event,
            this.toolStripSeparator19,
            this.notify_popup_usertab,
            this.toolStripSeparator20,
            this.notify_popup_exit});
            this.notify_popup.Name = "notify_popup";
            this.notify_popup.Size = new System.Drawing.Size(216, 236);
            // 
            // notify_popup_timeline
            // 
            this.notify_popup_timeline.Image = global::twitterapitest.Properties.Resources.tab_home;
            this.notify_popup_timeline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_timeline.Name = "notify_popup_timeline";
            this.notify_popup_timeline.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_timeline.Text = "タイムライン(&T)";
            this.notify_popup_timeline.Click += new System.EventHandler(this.notify_popup_timeline_Click);
            // 
            // notify_popup_reply
            // 
            this.notify_popup_reply.Image = global::twitterapitest.Properties.Resources.tab_reply;
            this.notify_popup_reply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_reply.Name = "notify_popup_reply";
            this.notify_popup_reply.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_reply.Text = "返信(&R)";
            this.notify_popup_reply.Click += new System.EventHandler(this.notify_popup_reply_Click);
            // 
            // notify_popup_archives
            // 
            this.notify_popup_archives.Image = global::twitterapitest.Properties.Resources.tab_archives;
            this.notify_popup_archives.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_archives.Name = "notify_popup_archives";
            this.notify_popup_archives.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_archives.Text = "発言履歴(&H)";
            this.notify_popup_archives.Click += new System.EventHandler(this.notify_popup_archives_Click);
            // 
            // notify_popup_favorites
            // 
            this.notify_popup_favorites.Image = global::twitterapitest.Properties.Resources.favorite;
            this.notify_popup_favorites.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_favorites.Name = "notify_popup_favorites";
            this.notify_popup_favorites.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_favorites.Text = "お気に入り(&F)";
            this.notify_popup_favorites.Click += new System.EventHandler(this.notify_popup_favorites_Click);
            // 
            // notify_popup_directmessage
            // 
            this.notify_popup_directmessage.Image = global::twitterapitest.Properties.Resources.tab_directmessage;
            this.notify_popup_directmessage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_directmessage.Name = "notify_popup_directmessage";
            this.notify_popup_directmessage.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_directmessage.Text = "ダイレクトメッセージ(&D)";
            this.notify_popup_directmessage.Click += new System.EventHandler(this.notify_popup_directmessage_Click);
            // 
            // notify_popup_search
            // 
            this.notify_popup_search.Image = global::twitterapitest.Properties.Resources.tab_search;
            this.notify_popup_search.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_search.Name = "notify_popup_search";
            this.notify_popup_search.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_search.Text = "キーワード検索(&S)";
            this.notify_popup_search.Click += new System.EventHandler(this.notify_popup_search_Click);
            // 
            // notify_popup_userlist
            // 
            this.notify_popup_userlist.Image = global::twitterapitest.Properties.Resources.tab_user;
            this.notify_popup_userlist.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_userlist.Name = "notify_popup_userlist";
            this.notify_popup_userlist.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_userlist.Text = "ユーザー一覧(&U)";
            this.notify_popup_userlist.Click += new System.EventHandler(this.notify_popup_userlist_Click);
            // 
            // notify_popup_event
            // 
            this.notify_popup_event.Image = global::twitterapitest.Properties.Resources._event;
            this.notify_popup_event.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.notify_popup_event.Name = "notify_popup_event";
            this.notify_popup_event.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_event.Text = "イベント(&E)";
            this.notify_popup_event.Click += new System.EventHandler(this.notify_popup_event_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(212, 6);
            // 
            // notify_popup_usertab
            // 
            this.notify_popup_usertab.Name = "notify_popup_usertab";
            this.notify_popup_usertab.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_usertab.Text = "追加されたタブ(&A)";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(212, 6);
            // 
            // notify_popup_exit
            // 
            this.notify_popup_exit.Name = "notify_popup_exit";
            this.notify_popup_exit.ShortcutKeyDisplayString = "";
            this.notify_popup_exit.Size = new System.Drawing.Size(215, 22);
            this.notify_popup_exit.Text = "終了(&Q)";
            this.notify_popup_exit.Click += new System.EventHandler(this.notify_popup_exit_Click);
            // 
            // popup_hashtag_history
            // 
            this.popup_hashtag_history.Name = "popup_hashtag_history";
            this.popup_hashtag_history.Size = new System.Drawing.Size(61, 4);
            this.popup_hashtag_history.Opening += new System.ComponentModel.CancelEventHandler(this.popup_hashtag_history_Opening);
            // 
            // pn_twitpic_info
            // 
            this.pn_twitpic_info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_twitpic_info.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_twitpic_info.Controls.Add(this.label3);
            this.pn_twitpic_info.Controls.Add(this.pic_twitpic_image);
            this.pn_twitpic_info.Controls.Add(this.btn_twitpic_info_close);
            this.pn_twitpic_info.Location = new System.Drawing.Point(0, 173);
            this.pn_twitpic_info.Name = "pn_twitpic_info";
            this.pn_twitpic_info.Size = new System.Drawing.Size(442, 300);
            this.pn_twitpic_info.TabIndex = 3;
            this.pn_twitpic_info.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(12, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "画像を投稿する";
            // 
            // pic_twitpic_image
            // 
            this.pic_twitpic_image.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_twitpic_image.Location = new System.Drawing.Point(7, 42);
            this.pic_twitpic_image.Name = "pic_twitpic_image";
            this.pic_twitpic_image.Size = new System.Drawing.Size(426, 242);
            this.pic_twitpic_image.TabIndex = 1;
            this.pic_twitpic_image.TabStop = false;
            // 
            // btn_twitpic_info_close
            // 
            this.btn_twitpic_info_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_twitpic_info_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_twitpic_info_close.Location = new System.Drawing.Point(401, 12);
            this.btn_twitpic_info_close.Name = "btn_twitpic_info_close";
            this.btn_twitpic_info_close.Size = new System.Drawing.Size(24, 24);
            this.btn_twitpic_info_close.TabIndex = 0;
            this.btn_twitpic_info_close.Text = "×";
            this.btn_twitpic_info_close.UseVisualStyleBackColor = true;
            this.btn_twitpic_info_close.Click += new System.EventHandler(this.btn_twitpic_info_close_Click);
            // 
            // pn_secret
            // 
            this.pn_secret.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pn_secret.BackColor = System.Drawing.Color.Transparent;
            this.pn_secret.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pn_secret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pn_secret.Controls.Add(this.lb_secret_input_chars);
            this.pn_secret.Controls.Add(this.lb_secret_send_dm);
            this.pn_secret.Controls.Add(this.label11);
            this.pn_secret.Controls.Add(this.label10);
            this.pn_secret.Controls.Add(this.lb_secret_recv_dm);
            this.pn_secret.Controls.Add(this.lb_secret_recv_replyes);
            this.pn_secret.Controls.Add(this.lb_secret_recv_tweets);
            this.pn_secret.Controls.Add(this.lb_secret_fav_count);
            this.pn_secret.Controls.Add(this.label9);
            this.pn_secret.Controls.Add(this.label8);
            this.pn_secret.Controls.Add(this.label7);
            this.pn_secret.Controls.Add(this.label6);
            this.pn_secret.Controls.Add(this.lb_secret_runtime);
            this.pn_secret.Controls.Add(this.label5);
            this.pn_secret.Controls.Add(this.lb_secret_tweets);
            this.pn_secret.Controls.Add(this.label1);
            this.pn_secret.Location = new System.Drawing.Point(0, 173);
            this.pn_secret.Name = "pn_secret";
            this.pn_secret.Size = new System.Drawing.Size(442, 300);
            this.pn_secret.TabIndex = 3;
            this.pn_secret.Visible = false;
            this.pn_secret.Click += new System.EventHandler(this.pn_secret_Click);
            // 
            // lb_secret_input_chars
            // 
            this.lb_secret_input_chars.AutoSize = true;
            this.lb_secret_input_chars.Location = new System.Drawing.Point(230, 128);
            this.lb_secret_input_chars.Name = "lb_secret_input_chars";
            this.lb_secret_input_chars.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_input_chars.TabIndex = 12;
            this.lb_secret_input_chars.Text = "0";
            // 
            // lb_secret_send_dm
            // 
            this.lb_secret_send_dm.AutoSize = true;
            this.lb_secret_send_dm.Location = new System.Drawing.Point(230, 106);
            this.lb_secret_send_dm.Name = "lb_secret_send_dm";
            this.lb_secret_send_dm.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_send_dm.TabIndex = 12;
            this.lb_secret_send_dm.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(28, 128);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(137, 12);
            this.label11.TabIndex = 11;
            this.label11.Text = "発言 + DM 送信文字数";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(28, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 12);
            this.label10.TabIndex = 10;
            this.label10.Text = "DM 送信数(起動時から)";
            // 
            // lb_secret_recv_dm
            // 
            this.lb_secret_recv_dm.AutoSize = true;
            this.lb_secret_recv_dm.Location = new System.Drawing.Point(230, 229);
            this.lb_secret_recv_dm.Name = "lb_secret_recv_dm";
            this.lb_secret_recv_dm.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_recv_dm.TabIndex = 9;
            this.lb_secret_recv_dm.Text = "0";
            // 
            // lb_secret_recv_replyes
            // 
            this.lb_secret_recv_replyes.AutoSize = true;
            this.lb_secret_recv_replyes.Location = new System.Drawing.Point(230, 208);
            this.lb_secret_recv_replyes.Name = "lb_secret_recv_replyes";
            this.lb_secret_recv_replyes.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_recv_replyes.TabIndex = 9;
            this.lb_secret_recv_replyes.Text = "0";
            // 
            // lb_secret_recv_tweets
            // 
            this.lb_secret_recv_tweets.AutoSize = true;
            this.lb_secret_recv_tweets.Location = new System.Drawing.Point(230, 187);
            this.lb_secret_recv_tweets.Name = "lb_secret_recv_tweets";
            this.lb_secret_recv_tweets.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_recv_tweets.TabIndex = 9;
            this.lb_secret_recv_tweets.Text = "0";
            // 
            // lb_secret_fav_count
            // 
            this.lb_secret_fav_count.AutoSize = true;
            this.lb_secret_fav_count.Location = new System.Drawing.Point(230, 154);
            this.lb_secret_fav_count.Name = "lb_secret_fav_count";
            this.lb_secret_fav_count.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_fav_count.TabIndex = 8;
            this.lb_secret_fav_count.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new System.Drawing.Point(28, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(118, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "ふぁぼ数(起動時から)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(28, 229);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "受信 DM 数";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(28, 208);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "受信 Reply 数";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(28, 187);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "受信発言数";
            // 
            // lb_secret_runtime
            // 
            this.lb_secret_runtime.AutoSize = true;
            this.lb_secret_runtime.Location = new System.Drawing.Point(230, 60);
            this.lb_secret_runtime.Name = "lb_secret_runtime";
            this.lb_secret_runtime.Size = new System.Drawing.Size(45, 12);
            this.lb_secret_runtime.TabIndex = 3;
            this.lb_secret_runtime.Text = "00:00:00";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(28, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "起動時間";
            // 
            // lb_secret_tweets
            // 
            this.lb_secret_tweets.AutoSize = true;
            this.lb_secret_tweets.Location = new System.Drawing.Point(230, 86);
            this.lb_secret_tweets.Name = "lb_secret_tweets";
            this.lb_secret_tweets.Size = new System.Drawing.Size(11, 12);
            this.lb_secret_tweets.TabIndex = 1;
            this.lb_secret_tweets.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(28, 86);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "発言数(起動時から)";
            // 
            // ofd_twitpic_image
            // 
            this.ofd_twitpic_image.Filter = "画像ファイル|*.jpg;*.jpeg;*.png;*.gif|すべてのファイル|*.*";
            this.ofd_twitpic_image.Title = "Twitpic にアップロードする画像ファイルを選択";
            // 
            // popup_static_text
            // 
            this.popup_static_text.Name = "popup_static_text";
            this.popup_static_text.Size = new System.Drawing.Size(61, 4);
            this.popup_static_text.Opening += new System.ComponentModel.CancelEventHandler(this.popup_static_text_Opening);
            // 
            // pic_image_thumb
            // 
            this.pic_image_thumb.BackColor = System.Drawing.Color.Transparent;
            this.pic_image_thumb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_image_thumb.Location = new System.Drawing.Point(404, 30);
            this.pic_image_thumb.Name = "pic_image_thumb";
            this.pic_image_thumb.Size = new System.Drawing.Size(26, 21);
            this.pic_image_thumb.TabIndex = 14;
            this.pic_image_thumb.TabStop = false;
            this.pic_image_thumb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic_image_thumb_MouseClick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 678);
            this.Controls.Add(this.pn_secret);
            this.Controls.Add(this.pic_image_thumb);
            this.Controls.Add(this.pn_my_status);
            this.Controls.Add(this.statusbar);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.pn_twitpic_info);
            this.Controls.Add(this.pn_reply_info);
            this.Controls.Add(this.tab_timeline);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(400, 500);
            this.Name = "Form1";
            this.Text = "quavevo";
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Move += new System.EventHandler(this.Form1_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.popup_timeline.ResumeLayout(false);
            this.tab_timeline.ResumeLayout(false);
            this.popup_tab.ResumeLayout(false);
            this.tabpage_main.ResumeLayout(false);
            this.tabpage_reply.ResumeLayout(false);
            this.tabpage_archive.ResumeLayout(false);
            this.tabpage_fav.ResumeLayout(false);
            this.tabpage_dm.ResumeLayout(false);
            this.popup_directmessage.ResumeLayout(false);
            this.tabpage_filter.ResumeLayout(false);
            this.tabpage_filter.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.popup_user_list.ResumeLayout(false);
            this.tabpage_event.ResumeLayout(false);
            this.popup_event.ResumeLayout(false);
            this.statusbar.ResumeLayout(false);
            this.statusbar.PerformLayout();
            this.pn_reply_info.ResumeLayout(false);
            this.pn_reply_info.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_reply_icon)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pn_my_status.ResumeLayout(false);
            this.pn_my_status.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_my_icon)).EndInit();
            this.popup_status_info.ResumeLayout(false);
            this.notify_popup.ResumeLayout(false);
            this.pn_twitpic_info.ResumeLayout(false);
            this.pn_twitpic_info.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_twitpic_image)).EndInit();
            this.pn_secret.ResumeLayout(false);
            this.pn_secret.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_image_thumb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txt_status_update;
        private System.Windows.Forms.Button btn_status_update;
        private System.Windows.Forms.ListView lv_friend_tl;
        private System.Windows.Forms.ColumnHeader stat_id;
        private System.Windows.Forms.ColumnHeader user_id;
        private System.Windows.Forms.ColumnHeader columnHeader43;
        private System.Windows.Forms.ColumnHeader columnHeader64;
        private System.Windows.Forms.ColumnHeader columnHeader73;
        private System.Windows.Forms.ColumnHeader status;
        private System.Windows.Forms.ColumnHeader reply_stat_id;
        private System.Windows.Forms.ColumnHeader reply_user_id;
        private System.Windows.Forms.ColumnHeader reply_screen_name;
        private System.Windows.Forms.ColumnHeader retweet_stat_id;
        private System.Windows.Forms.ColumnHeader retweet_user_id;
        private System.Windows.Forms.ColumnHeader retweet_screen_name;
        private System.Windows.Forms.ColumnHeader created_at;
        private System.Windows.Forms.ColumnHeader src;
        private System.Windows.Forms.ColumnHeader protect;
        private System.Windows.Forms.ColumnHeader fav;
        private System.Windows.Forms.ColumnHeader not_read;
        private System.Windows.Forms.ColumnHeader columnHeader87;
        private System.Windows.Forms.ContextMenuStrip popup_timeline;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_fav;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_retweet_official;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_reply;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_retweet;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_directmessage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_open_url;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_open_status_url;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_open_reply_url;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_userinfo;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_follow_menu;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_follow;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_block;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_report_spam;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_read_all;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_tab;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_tab_selected;
        private System.Windows.Forms.ToolStripMenuItem popup_tl_tab_relation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripTextBox popup_tl_txt_search;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_search_hashtag;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_lists;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_lists_web;
        private System.Windows.Forms.ToolStripMenuItem popup_timeline_lists_api;
        private System.Windows.Forms.ToolStripComboBox cb_popup_tl_filtermenu;
        private System.Windows.Forms.ImageList item_height;
        private System.Windows.Forms.TabControl tab_timeline;
        private System.Windows.Forms.ContextMenuStrip popup_tab;
        private System.Windows.Forms.ToolStripMenuItem popup_tab_move_prev;
        private System.Windows.Forms.ToolStripMenuItem popup_tab_move_next;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem popup_tab_nameedit;
        private System.Windows.Forms.ToolStripMenuItem popup_tab_settings;
        private System.Windows.Forms.ToolStripMenuItem popup_tab_delete;
        private System.Windows.Forms.TabPage tabpage_main;
        private System.Windows.Forms.TabPage tabpage_reply;
        private System.Windows.Forms.ListView lv_replies;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader65;
        private System.Windows.Forms.ColumnHeader columnHeader66;
        private System.Windows.Forms.ColumnHeader columnHeader74;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader30;
        private System.Windows.Forms.ColumnHeader columnHeader31;
        private System.Windows.Forms.ColumnHeader columnHeader16;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ColumnHeader columnHeader32;
        private System.Windows.Forms.ColumnHeader columnHeader33;
        private System.Windows.Forms.ColumnHeader columnHeader38;
        private System.Windows.Forms.ColumnHeader columnHeader88;
        private System.Windows.Forms.TabPage tabpage_archive;
        private System.Windows.Forms.ListView lv_archives;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ColumnHeader columnHeader37;
        private System.Windows.Forms.ColumnHeader columnHeader19;
        private System.Windows.Forms.ColumnHeader columnHeader67;
        private System.Windows.Forms.ColumnHeader columnHeader78;
        private System.Windows.Forms.ColumnHeader columnHeader75;
        private System.Windows.Forms.ColumnHeader columnHeader20;
        private System.Windows.Forms.ColumnHeader columnHeader44;
        private System.Windows.Forms.ColumnHeader columnHeader45;
        private System.Windows.Forms.ColumnHeader columnHeader46;
        private System.Windows.Forms.ColumnHeader columnHeader47;
        private System.Windows.Forms.ColumnHeader columnHeader48;
        private System.Windows.Forms.ColumnHeader columnHeader49;
        private System.Windows.Forms.ColumnHeader columnHeader21;
        private System.Windows.Forms.ColumnHeader columnHeader22;
        private System.Windows.Forms.ColumnHeader columnHeader89;
        private System.Windows.Forms.ColumnHeader columnHeader92;
        private System.Windows.Forms.ColumnHeader columnHeader93;
        private System.Windows.Forms.ColumnHeader columnHeader94;
        private System.Windows.Forms.TabPage tabpage_fav;
        private System.Windows.Forms.ListView lv_favorite;
        private System.Windows.Forms.ColumnHeader columnHeader23;
        private System.Windows.Forms.ColumnHeader columnHeader50;
        private System.Windows.Forms.ColumnHeader columnHeader24;
        private System.Windows.Forms.ColumnHeader columnHeader79;
        private System.Windows.Forms.ColumnHeader columnHeader80;
        private System.Windows.Forms.ColumnHeader columnHeader76;
        private System.Windows.Forms.ColumnHeader columnHeader25;
        private System.Windows.Forms.ColumnHeader columnHeader51;
        private System.Windows.Forms.ColumnHeader columnHeader52;
        private System.Windows.Forms.ColumnHeader columnHeader53;
        private System.Windows.Forms.ColumnHeader columnHeader54;
        private System.Windows.Forms.ColumnHeader columnHeader55;
        private System.Windows.Forms.ColumnHeader columnHeader56;
        private System.Windows.Forms.ColumnHeader columnHeader26;
        private System.Windows.Forms.ColumnHeader columnHeader27;
        private System.Windows.Forms.ColumnHeader columnHeader90;
        private System.Windows.Forms.ColumnHeader columnHeader95;
        private System.Windows.Forms.ColumnHeader columnHeader96;
        private System.Windows.Forms.ColumnHeader columnHeader97;
        private System.Windows.Forms.TabPage tabpage_dm;
        private System.Windows.Forms.ColumnHeader dm_id;
        private System.Windows.Forms.ColumnHeader dm_sender_id;
        private System.Windows.Forms.ColumnHeader dm_sender_screen_name;
        private System.Windows.Forms.ColumnHeader columnHeader82;
        private System.Windows.Forms.ColumnHeader dm_recipient_id;
        private System.Windows.Forms.ColumnHeader dm_recipient_screen_name;
        private System.Windows.Forms.ColumnHeader dm_text;
        private System.Windows.Forms.ColumnHeader dm_created_at;
        private System.Windows.Forms.ColumnHeader dm_not_read_flag;
        private System.Windows.Forms.ContextMenuStrip popup_directmessage;
        private System.Windows.Forms.ToolStripMenuItem popup_dm_send;
        private System.Windows.Forms.ToolStripMenuItem popup_dm_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem popup_dm_open_url;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem popup_dm_add_keyword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
        private System.Windows.Forms.ToolStripMenuItem popup_dm_readall;
        private System.Windows.Forms.TabPage tabpage_filter;
        private System.Windows.Forms.ListView lv_free_keyword;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader57;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader81;
        private System.Windows.Forms.ColumnHeader columnHeader83;
        private System.Windows.Forms.ColumnHeader columnHeader77;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader58;
        private System.Windows.Forms.ColumnHeader columnHeader59;
        private System.Windows.Forms.ColumnHeader columnHeader60;
        private System.Windows.Forms.ColumnHeader columnHeader61;
        private System.Windows.Forms.ColumnHeader columnHeader62;
        private System.Windows.Forms.ColumnHeader columnHeader63;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader34;
        private System.Windows.Forms.ColumnHeader columnHeader35;
        private System.Windows.Forms.ColumnHeader columnHeader39;
        private System.Windows.Forms.ColumnHeader columnHeader91;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ComboBox cb_user_filter;
        private System.Windows.Forms.TextBox txt_user_filter;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader42;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader84;
        private System.Windows.Forms.ColumnHeader columnHeader28;
        private System.Windows.Forms.ColumnHeader columnHeader71;
        private System.Windows.Forms.ColumnHeader columnHeader36;
        private System.Windows.Forms.ColumnHeader columnHeader29;
        private System.Windows.Forms.ColumnHeader columnHeader68;
        private System.Windows.Forms.ColumnHeader columnHeader69;
        private System.Windows.Forms.ColumnHeader columnHeader72;
        private System.Windows.Forms.ColumnHeader columnHeader70;
        private System.Windows.Forms.ColumnHeader columnHeader40;
        private System.Windows.Forms.ColumnHeader columnHeader41;
        private System.Windows.Forms.ColumnHeader columnHeader85;
        private System.Windows.Forms.ColumnHeader columnHeader86;
        private System.Windows.Forms.ContextMenuStrip popup_user_list;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_new;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_name;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_followstat;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_keyword;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_following;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_followers;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_tweets;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_last_update;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_fav_count;
        private System.Windows.Forms.ToolStripMenuItem popup_user_sort_reply_count;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem キーワードを追加KToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem popup_user_edit_keyword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem popup_user_to_tweet;
        private System.Windows.Forms.ToolStripMenuItem popup_user_to_directmessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem popup_user_userinfo_update;
        private System.Windows.Forms.ToolStripMenuItem popup_user_follow_menu;
        private System.Windows.Forms.ToolStripMenuItem popup_user_follow;
        private System.Windows.Forms.ToolStripMenuItem popup_user_block;
        private System.Windows.Forms.ToolStripMenuItem popup_user_report_spam;
        private System.Windows.Forms.ToolStripMenuItem popup_user_gettimeline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem popup_user_userinfo;
        private System.Windows.Forms.ToolStripMenuItem popup_user_web;
        private System.Windows.Forms.ToolStripMenuItem popup_user_home;
        private System.Windows.Forms.TabPage tabpage_event;
        private System.Windows.Forms.ListView lv_event;
        private System.Windows.Forms.ColumnHeader columnHeader115;
        private System.Windows.Forms.ColumnHeader columnHeader116;
        private System.Windows.Forms.ColumnHeader columnHeader98;
        private System.Windows.Forms.ColumnHeader columnHeader99;
        private System.Windows.Forms.ColumnHeader columnHeader100;
        private System.Windows.Forms.ColumnHeader columnHeader101;
        private System.Windows.Forms.ColumnHeader columnHeader102;
        private System.Windows.Forms.ColumnHeader columnHeader103;
        private System.Windows.Forms.ColumnHeader columnHeader104;
        private System.Windows.Forms.ColumnHeader columnHeader105;
        private System.Windows.Forms.ContextMenuStrip popup_event;
        private System.Windows.Forms.ToolStripMenuItem popup_event_comment;
        private System.Windows.Forms.ToolStripMenuItem popup_event_directmessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
        private System.Windows.Forms.ToolStripMenuItem popup_event_url;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem popup_event_userinfo;
        private System.Windows.Forms.ToolStripMenuItem popup_event_follow;
        private System.Windows.Forms.ToolStripMenuItem popup_event_follow_create;
        private System.Windows.Forms.ToolStripMenuItem popup_event_block;
        private System.Windows.Forms.ToolStripMenuItem popup_event_spam;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem popup_event_readall;
        private System.Windows.Forms.ImageList tab_icon;
        private System.Windows.Forms.StatusStrip statusbar;
        private System.Windows.Forms.ToolStripStatusLabel sb_lb_timeline_info;
        private System.Windows.Forms.ToolStripStatusLabel sb_lb_api_limit;
        private System.Windows.Forms.ToolStripStatusLabel sb_lb_server_status;
        private System.Windows.Forms.Label lb_my_name;
        private System.Windows.Forms.Label lb_post_counter;
        private System.Windows.Forms.Panel pn_reply_info;
        private System.Windows.Forms.Button btn_reply_cancel;
        private System.Windows.Forms.Label lb_reply_status;
        private System.Windows.Forms.PictureBox pic_reply_icon;
        private System.Windows.Forms.Label lb_reply_target;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルFToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_file_option;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem 終了XToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 更新UToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem タイムラインTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 返信RToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ダイレクトメッセージDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem フォロー情報FToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem すべて更新AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_tab;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_prev;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_next;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_timeline;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_reply;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_archives;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_favorite;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_dm;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_search;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_userlist;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_event;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_move_append;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_read_all;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem タブを追加AtCtrlTToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox txt_addtab_screen_name;
        private System.Windows.Forms.ToolStripTextBox txt_addtab_keyword;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_addcustomtab;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_nameedit;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_settings;
        private System.Windows.Forms.ToolStripMenuItem menu_tab_selecteddelete;
        private System.Windows.Forms.ToolStripMenuItem menu_link;
        private System.Windows.Forms.ToolStripMenuItem menu_link_twitter_home;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menu_link_lists;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem menu_link_edit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_help;
        private System.Windows.Forms.ToolStripMenuItem マニュアルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem サポートページToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バグ報告要望などこちらからどうぞToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu_help_versioninfo;
        private System.Windows.Forms.Panel pn_my_status;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lb_my_listed;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lb_my_tweets;
        private System.Windows.Forms.Label lb_my_followers;
        private System.Windows.Forms.Label lb_my_following;
        private System.Windows.Forms.PictureBox pic_my_icon;
        private System.Windows.Forms.TextBox txt_status_info;
        private System.Windows.Forms.ContextMenuStrip popup_status_info;
        private System.Windows.Forms.ToolStripMenuItem popup_status_info_copy;
        private System.Windows.Forms.ToolStripMenuItem popup_status_info_selectall;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem popup_status_info_google;
        private System.Windows.Forms.ToolStripMenuItem popup_status_info_wikipedia;
        private System.Windows.Forms.ToolStripMenuItem popup_status_info_search;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip notify_popup;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_timeline;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_reply;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_archives;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_favorites;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_directmessage;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_search;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_userlist;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_event;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_usertab;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem notify_popup_exit;
        private System.Windows.Forms.ContextMenuStrip popup_hashtag_history;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pn_twitpic_info;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pic_twitpic_image;
        private System.Windows.Forms.Button btn_twitpic_info_close;
        private System.Windows.Forms.Panel pn_secret;
        private System.Windows.Forms.Label lb_secret_input_chars;
        private System.Windows.Forms.Label lb_secret_send_dm;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lb_secret_recv_dm;
        private System.Windows.Forms.Label lb_secret_recv_replyes;
        private System.Windows.Forms.Label lb_secret_recv_tweets;
        private System.Windows.Forms.Label lb_secret_fav_count;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lb_secret_runtime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lb_secret_tweets;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog ofd_twitpic_image;
        private System.Windows.Forms.ContextMenuStrip popup_static_text;
        private System.Windows.Forms.PictureBox pic_image_thumb;
    }
}
