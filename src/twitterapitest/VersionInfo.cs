/*
 * Shows an about dialog with an application name and version from the caller, two link labels and
 * a message label. The constructor builds the controls first and then fills the labels. The
 * message is the caller's text or, when that is null or empty, a random entry drawn from the
 * messages array through the shared Random. Clicking or double-clicking the picture draws a new
 * message. The close button and both links end the dialog with DialogResult.OK, and the links
 * first open their text through the shell.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace twitterapitest
{
    public class VersionInfo : Form
    {
        public VersionInfo(string _app_name, string _app_version, string _message)
        {
            // Must come first: the label fields stay null until InitializeComponent creates them.
            InitializeComponent();

            // Seeded from the tick count, so dialogs opened at different times usually start with
            // different messages; two created at the same tick draw the same sequence.
            r = new Random(Environment.TickCount);

            lb_app_name.Text = _app_name;
            lb_app_version.Text = _app_version;

            if (String.IsNullOrEmpty(_message) == true)
            {
                lb_message.Text = RandomMessage();
            }
            else
            {
                lb_message.Text = _message;
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            // Replaces the Cancel value the designer gives btn_close. Because the button is both
            // AcceptButton and CancelButton, Enter and Esc reach this handler too and also end
            // with OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void llb_app_web_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts whatever the label's Text holds, so changing the displayed link in the
            // designer changes what opens; the shell picks the handler for the URL.
            Process.Start(llb_app_web.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void llb_dev_twitter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same flow as the web link: open the label text, then close with OK.
            Process.Start(llb_dev_twitter.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Must be set before RandomMessage runs, which the constructor ensures; every later draw
        /// reuses it.
        /// </summary>
        Random r;

        /// <summary>
        /// Next(n) returns 0 to n - 1, so every index is valid; a three-entry array would yield 0,
        /// 1 or 2 with equal chance. The current message can be drawn again.
        /// </summary>
        private string RandomMessage()
        {
            return messages[r.Next(messages.Length)];
        }

        /// <summary>
        /// Pool for RandomMessage. Entries can be added or removed freely because the index range
        /// comes from Length. UseMnemonic is off on lb_message, so any ampersand in an entry shows
        /// as typed.
        /// </summary>
        private string[] messages = new string[]{
            "ここに Tips が表示されることがあります。よくわからない文章が表示されることもあります。",
            "主要な操作にはショートカットキーを設定していますので、是非ご利用ください。",
            "タイムラインやユーザーリストで、Ctrl を押しながらクリックすると、複数選択が可能です。返信やお気に入り追加もできます。",
            "検索タブでの検索は、リセットするまで継続して行われます。",
            "検索タブでの検索をリセットするには、検索条件を消去し、テキストボックス上で Enter を押してください。",
            "投稿テキストボックス上で Ctrl + H を押すと、ハッシュタグの履歴が表示されます。",
            "左上の自分のアイコンをクリックすることで、ユーザー情報を表示できます。プロフィールも変更可能です。",
            "投稿テキストボックスに画像をドラッグ＆ドロップすると、簡単に Twitpic へアップロードすることができます。",
            "自分の最終発言欄や、ユーザー情報の最新発言欄で、テキストを選択して右クリックでさまざまな検索を行うことができます。",
            "検索「タイムライン」は取得済みのタイムラインからキーワードでの発言抽出を行います。",
            "検索「Twitter 全体」は、キーワードについて Twitter 内の(ほぼ)すべての発言から検索を行います。",
            "検索「ユーザー」は、そのユーザーの取得済み発言を抽出します。",
            "検索「リスト」は、リストのタイムラインを取得します。「ユーザー ID/リスト名」の形式で検索できます。",
            "検索「タイムライン」「Twitter 全体」は、複数キーワード指定の場合は AND 検索になります。間に「OR」を挟むことで OR 検索にすることができます。",
            "「F2」タイムラインの表示タイプを切り替えることができます。",
            "「F3」投稿テキストボックス下の表示を、自分の最新発言/リストで選択している発言で切り替えることができます。",
            "投稿テキストボックス下のテキストから、単語を選択して検索をしたりすることができます。",
            "「Ctrl + Tab/Ctrl + Shift + Tab」タブの表示を切り替えることができます。",
            "画像のサムネイル表示を有効にすると、対応サービスの URL から画像をダウンロードして表示することができます。",
            "返信・引用モードや、画像サムネイル表示は、Esc キーで閉じることができます。",
            "カーソルキーの左右やダブルクリック操作に、各種操作を割り当てることができます。",
            "Twitter サーバーの状況により、API 利用上限が変動することがあるようです。タイムライン取得設定に注意しましょう。",
            "Home タイムライン以外の取得間隔は、0 に設定することで自動更新を停止することができます。非常時にご利用ください。",
            "投稿テキストボックスに隠し機能があるようです。",
            "投稿テキストボックス上で「Ctrl + Shift + T」を押すと…？",
            "「未読管理」を ON にすると、新着発言が太字表示され、チェックしやすくなります。",
            "未読管理を ON にしている場合「Ctrl + ↑/↓」で、未読状態の post のみをたどって読むことができます。",
            "未読管理を ON にしている場合「PageUp/PageDown」で、未読 post を最新・最古から読むことができます。",
            "ボタンを押さなくても、Enter(Ctrl + Enter) キーで、そのまま投稿することができます。",
            "作成したタブは、ダブルクリックでも名前を変更できますよ。",
            "タイムライン(F5)、返信(F6)、ダイレクトメッセージ(F7)、フォロー情報(F8)の強制更新もできます。",
            "自分の発言は Delete キーで削除することができますが、他のユーザーが受信済みの場合もあるので注意してください。",
            "マニュアルには各機能の紹介や使い方、ショートカットキー一覧などがまとめてあります。ちょこちょこ更新しているので是非確認してみてください。",
            "自動ログインは便利ですが、他の人も使う可能性のある PC では有効にしないようにしましょう。",
            "フッターを利用すると、投稿時に自動で文末に定型文を追記することができます。その分、入力できる文字数は減ってしまいます。",
            "「Ctrl + A」で選択タブの未読発言をすべて既読にすることができます。",
            "投稿テキストボックス内で「Ctrl + S」を押すと、URL の短縮を行うことができます(自動短縮設定 OFF 時)。文章を部分選択している場合は、その範囲のみに適用されます。",
            "UserStream モードでは、発言などをリアルタイムに受信します。この操作に関しては、API カウントを消費しません。",
            "UserStream モードでは、お気に入りに設定された、フォローされた、リストに追加された、などの情報を受信し、イベントタブで通知します。",
            "UserStream モードは、CPU をかなり使用します。ゲームなどの CPU 負荷の高いアプリケーションを起動する場合は、通常取得モードへ戻したほうがいいかもしれません。",
            "UserStream の恩恵は受けたいけど、リアルタイムに流れるタイムラインはちょっと…という方は「タイムラインの取得間隔を保持する」オプションをお試しください。",
            "「RT」が含まれる文章は、発言を引用しつつ新たに発言するもので「非公式 RT」などと呼ばれます。",
            "「Retweet」は非公式 RT とは異なり、発言に対するコメントはできませんが、発言の不改変を保障できたり、どれだけ Retweet されたかを確認しやすいなどの特徴があります。",
            "平日夕方 17 時頃のタイムラインに注意しましょう。",
            "気に入った発言などを「お気に入り」にしてみましょう。",
            "「#」で始まるキーワードをハッシュタグと呼びます。これをもとに検索をすることで、同じ話題をまとめて読むことができます。",
            "右下の API 利用リミットは、タイムライン取得などで消費されます。一時間程度で回復します。",
            "API 利用リミットが切れている間はタイムラインの取得はできませんが、発言の投稿は可能です。",
            "本ソフトへのご要望は、ハッシュタグ「#twksr」が便利です。",
            "まったく同じ内容の発言はしばらくの間再投稿できないようになっているようです。twksr の場合は、403 エラーが出ます。",
            "この人のこの発言をフォロワーのみんなに紹介したい！という時には「Retweet」を使ってみましょう。",
            "改行は Twitter web では無視されますが、各種クライアントなどではそのまま確認可能です。",
            "ダイレクトメッセージは、自分と送った相手のみが読むことができます。",
            "フォローしているユーザーなどをグループ別に振り分ける、リストという機能があります。公開・非公開も自由に設定可能です。",
            "リスト作成上限は 20、各リストに登録できるユーザー上限は 500 です。",
            "自分のどの発言が、どのくらいお気に入りに登録されているかを見ることができるサービスがあるらしい…",
            "500 や 502 のエラーが出るときは、Twitter のサーバーに高負荷がかかり、処理が重くなっている状態です。",
            "#followmejp",
            "続きは Web で！",
            "読み方はとくに決めてません。",
            "あなたの後ろにいますよ。",
            "にゃーん",
            "「Yﾌ",
            "「Yﾌ　ウオオオオオオ",
            "カレーが食べたいです。",
            "twksr は、五年以上前に買った PC で開発されていました。",
            "今はそこそこのスペックの PC で開発を行っています。",
            "クジラめ…",
            "ねむいです。",
            "iPhone 版、android 版 twksr の開発は未定です。",
            "Windows Phone 7 版の twksr の開発も未定です。",
            "＼革新的！／",
            "最終レーンで、8 ピン",
            "ワイルドシ",
            "ョット！",
            "あたり！",
            "はずれ！",
            "なんともいえない",
            "大吉！",
            "中吉",
            "小吉",
            "末吉",
            "凶",
            "大凶",
            "今日のラッキーカラーは「赤」です！",
            "今日のラッキーカラーは「青」です！",
            "今日のラッキーカラーは「黄色」です！",
            "今日のラッキーカラーは「火照った肌色」です！",
            "今日のラッキーカラーは「#26F5CC」です！",
            "今日のラッキーカラーは「無色透明」です！",
            "そんなクライアントで大丈夫か？",
            "大丈夫だ、問題ない",
            "間違いがあった",
            "はい元気です。",
            "ぷるぷるぷる…",
            "よーし！",
            "そうでもない"
        };

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            lb_message.Text = RandomMessage();
        }

        /// <summary>
        /// A double-click also raises Click for its first press, so the message is redrawn twice.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            lb_message.Text = RandomMessage();
        }

        /// <summary>
        /// Creates, positions and wires every control, loading the image and icon from the form's
        /// resources. Layout is suspended while properties are set and resumed once at the end.
        /// lb_message and btn_close are anchored to stretch with the form, but the FixedToolWindow
        /// border and disabled maximize box leave the user no way to resize it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInfo));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lb_app_name = new System.Windows.Forms.Label();
            this.lb_app_version = new System.Windows.Forms.Label();
            this.llb_app_web = new System.Windows.Forms.LinkLabel();
            this.llb_dev_twitter = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lb_message = new System.Windows.Forms.Label();
            this.btn_close = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lb_app_name
            // 
            this.lb_app_name.AutoSize = true;
            this.lb_app_name.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lb_app_name.Location = new System.Drawing.Point(75, 21);
            this.lb_app_name.Name = "lb_app_name";
            this.lb_app_name.Size = new System.Drawing.Size(75, 16);
            this.lb_app_name.TabIndex = 1;
            this.lb_app_name.Text = "appname";
            // 
            // lb_app_version
            // 
            this.lb_app_version.AutoSize = true;
            this.lb_app_version.Location = new System.Drawing.Point(76, 48);
            this.lb_app_version.Name = "lb_app_version";
            this.lb_app_version.Size = new System.Drawing.Size(19, 12);
            this.lb_app_version.TabIndex = 2;
            this.lb_app_version.Text = "0.0";
            // 
            // llb_app_web
            // 
            this.llb_app_web.AutoSize = true;
            this.llb_app_web.Location = new System.Drawing.Point(76, 80);
            this.llb_app_web.Name = "llb_app_web";
            this.llb_app_web.Size = new System.Drawing.Size(184, 12);
            this.llb_app_web.TabIndex = 3;
            this.llb_app_web.TabStop = true;
            this.llb_app_web.Text = "http://d.hatena.ne.jp/cyvatec/20090920";
            this.llb_app_web.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llb_app_web_LinkClicked);
            // 
            // llb_dev_twitter
            // 
            this.llb_dev_twitter.AutoSize = true;
            this.llb_dev_twitter.Location = new System.Drawing.Point(76, 110);
            this.llb_dev_twitter.Name = "llb_dev_twitter";
            this.llb_dev_twitter.Size = new System.Drawing.Size(154, 12);
            this.llb_dev_twitter.TabIndex = 4;
            this.llb_dev_twitter.TabStop = true;
            this.llb_dev_twitter.Text = "http://twitter.com/meltarex";
            this.llb_dev_twitter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llb_dev_twitter_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "Web";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "Support";
            // 
            // lb_message
            // 
            this.lb_message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_message.Location = new System.Drawing.Point(12, 140);
            this.lb_message.Name = "lb_message";
            this.lb_message.Size = new System.Drawing.Size(419, 78);
            this.lb_message.TabIndex = 7;
            this.lb_message.Text = "text";
            this.lb_message.UseMnemonic = false;
            // 
            // btn_close
            // 
            this.btn_close.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_close.Location = new System.Drawing.Point(12, 221);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(419, 40);
            this.btn_close.TabIndex = 8;
            this.btn_close.Text = "閉じる";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // VersionInfo
            // 
            this.AcceptButton = this.btn_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_close;
            this.ClientSize = new System.Drawing.Size(443, 273);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.llb_dev_twitter);
            this.Controls.Add(this.llb_app_web);
            this.Controls.Add(this.lb_app_version);
            this.Controls.Add(this.lb_app_name);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionInfo";
            this.Text = "バージョン情報";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets Form release its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lb_app_name;
        private System.Windows.Forms.Label lb_app_version;
        private System.Windows.Forms.LinkLabel llb_app_web;
        private System.Windows.Forms.LinkLabel llb_dev_twitter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Written by the constructor and by both picture handlers.
        /// </summary>
        private System.Windows.Forms.Label lb_message;
        private System.Windows.Forms.Button btn_close;
    }
}
