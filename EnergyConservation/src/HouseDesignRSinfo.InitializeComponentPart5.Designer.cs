using System.Windows.Forms;
using System.Drawing;
using UploadOperationLogic;

namespace EnergyConservation
{
    partial class HouseDesignRSinfo : baseForm
    {
        private void InitializeComponentPart5()
        {
            this.radioButton5.Location = new System.Drawing.Point(54, 15);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(59, 16);
            this.radioButton5.TabIndex = 54;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "不适用";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(5, 15);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(47, 16);
            this.radioButton6.TabIndex = 53;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "达标";
            this.radioButton6.UseVisualStyleBackColor = true;

            this.gbh811cdxz.Controls.Add(this.radioButton1);
            this.gbh811cdxz.Controls.Add(this.radioButton2);
            this.gbh811cdxz.Location = new System.Drawing.Point(408, 9);
            this.gbh811cdxz.Name = "gbh811cdxz";
            this.gbh811cdxz.Size = new System.Drawing.Size(122, 36);
            this.gbh811cdxz.TabIndex = 63;
            this.gbh811cdxz.TabStop = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(54, 15);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(59, 16);
            this.radioButton1.TabIndex = 54;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "不适用";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(5, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(47, 16);
            this.radioButton2.TabIndex = 53;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "达标";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(5, 93);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(167, 12);
            this.label42.TabIndex = 19;
            this.label42.Text = "8.2.15【J】绿地率及公共绿地";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(5, 57);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(137, 12);
            this.label41.TabIndex = 18;
            this.label41.Text = "8.2.3【J】建筑日照要求";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(5, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 12);
            this.label10.TabIndex = 17;
            this.label10.Text = "8.1.1【J/G/S】场地选址";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 13F);
            this.label8.Location = new System.Drawing.Point(14, 673);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(62, 18);
            this.label8.TabIndex = 20;
            this.label8.Text = "可选项";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 13F);
            this.label7.Location = new System.Drawing.Point(14, 394);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 18);
            this.label7.TabIndex = 19;
            this.label7.Text = "评分项";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 13F);
            this.label6.Location = new System.Drawing.Point(14, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 18);
            this.label6.TabIndex = 18;
            this.label6.Text = "控制项";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 18F);
            this.label9.Location = new System.Drawing.Point(260, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(178, 24);
            this.label9.TabIndex = 17;
            this.label9.Text = "节地与室外环境";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(983, 881);
            this.Controls.Add(this.gbMain);
            this.Name = "HouseDesignRSinfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "节能设计达标基本情况表（居住建筑）";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.HouseECInfoForm_Load);
            this.gbMain.ResumeLayout(false);
            this.gbOperation.ResumeLayout(false);
            this.gbInfos.ResumeLayout(false);
            this.gbInfos.PerformLayout();


            this.groupBox103.ResumeLayout(false);
            this.groupBox99.ResumeLayout(false);
            this.groupBox99.PerformLayout();
            this.groupBox102.ResumeLayout(false);
            this.groupBox102.PerformLayout();
            this.gbh8211zygnfjdsnzsj.ResumeLayout(false);
            this.gbh8211zygnfjdsnzsj.PerformLayout();
            this.gbh8212zygnfjwhjggsxn.ResumeLayout(false);
            this.gbh8212zygnfjwhjggsxn.PerformLayout();
            this.gbh8213zszdkz.ResumeLayout(false);
            this.gbh8213zszdkz.PerformLayout();
            this.gbh426wcwzy.ResumeLayout(false);
            this.gbh426wcwzy.PerformLayout();
            this.groupBox108.ResumeLayout(false);
            this.groupBox108.PerformLayout();
            this.gbh828dxckdyyhtndjk.ResumeLayout(false);
            this.gbh828dxckdyyhtndjk.PerformLayout();
            this.gbh639zygnqyqlzz.ResumeLayout(false);
            this.gbh639zygnqyqlzz.PerformLayout();
            this.gbh827snbssxgkz.ResumeLayout(false);
            this.gbh827snbssxgkz.PerformLayout();
            this.gbh826snghjjcdb.ResumeLayout(false);
            this.gbh826snghjjcdb.PerformLayout();
            this.gbh635xjyjtfhqcs.ResumeLayout(false);
            this.gbh635xjyjtfhqcs.PerformLayout();
            this.gbh637cftf.ResumeLayout(false);
            this.gbh637cftf.PerformLayout();
            this.gbh824jzjjmwsj.ResumeLayout(false);
            this.gbh824jzjjmwsj.PerformLayout();
            this.gbh634xxkqqlzz.ResumeLayout(false);
            this.gbh634xxkqqlzz.PerformLayout();
            this.groupBox118.ResumeLayout(false);
            this.groupBox118.PerformLayout();
            this.gbh832jzktxtfjndwd.ResumeLayout(false);
            this.gbh832jzktxtfjndwd.PerformLayout();
            this.gbh8210snwhj.ResumeLayout(false);
            this.gbh8210snwhj.PerformLayout();
            this.gbh824wdhdxwqgrxn.ResumeLayout(false);
            this.gbh824wdhdxwqgrxn.PerformLayout();
            this.gbh4215wqhwmrqfjlsj.ResumeLayout(false);
            this.gbh4215wqhwmrqfjlsj.PerformLayout();
            this.gbh703snzmzl.ResumeLayout(false);
            this.gbh703snzmzl.PerformLayout();
            this.gbh4214gnktfjdm.ResumeLayout(false);
            this.gbh4214gnktfjdm.PerformLayout();
            this.groupBox71.ResumeLayout(false);
            this.groupBox71.PerformLayout();
            this.groupBox72.ResumeLayout(false);
            this.groupBox72.PerformLayout();
            this.gbh8335zthdxsj.ResumeLayout(false);
            this.gbh8335zthdxsj.PerformLayout();
            this.gbh8332yjbj.ResumeLayout(false);
            this.gbh8332yjbj.PerformLayout();
            this.gbh8333msxttjyzxyth.ResumeLayout(false);
            this.gbh8333msxttjyzxyth.PerformLayout();
            this.gbh8334yzgj.ResumeLayout(false);
            this.gbh8334yzgj.PerformLayout();
            this.gbh839jyjzwgzly.ResumeLayout(false);
            this.gbh839jyjzwgzly.PerformLayout();
            this.groupBox82.ResumeLayout(false);
            this.groupBox82.PerformLayout();
            this.gbh8330gnjxjzjgcl.ResumeLayout(false);
            this.gbh8330gnjxjzjgcl.PerformLayout();
            this.gbh8336kzlyhkzxhcl.ResumeLayout(false);
            this.gbh8336kzlyhkzxhcl.PerformLayout();
            this.gbh8326jzxtgzclhj.ResumeLayout(false);
            this.gbh8326jzxtgzclhj.PerformLayout();
            this.gbh8329gjgqgc.ResumeLayout(false);
            this.gbh8329gjgqgc.PerformLayout();
            this.gbh8331yjbhlt.ResumeLayout(false);
            this.gbh8331yjbhlt.PerformLayout();
            this.gbh8325jcfayjgtxyh.ResumeLayout(false);
            this.gbh8325jcfayjgtxyh.PerformLayout();
            this.groupBox96.ResumeLayout(false);
            this.groupBox96.PerformLayout();
            this.gbh8327lzzxslgj.ResumeLayout(false);
            this.gbh8327lzzxslgj.PerformLayout();
            this.gbh8324jzzxyfsgz.ResumeLayout(false);
            this.gbh8324jzzxyfsgz.PerformLayout();
            this.groupBox68.ResumeLayout(false);
            this.groupBox68.PerformLayout();
            this.groupBox70.ResumeLayout(false);
            this.groupBox70.PerformLayout();
            this.gbh8320lhggcys.ResumeLayout(false);
            this.gbh8320lhggcys.PerformLayout();
            this.gbh8321fctsyly.ResumeLayout(false);
            this.gbh8321fctsyly.PerformLayout();
            this.gbh8323dxwqbhxkf.ResumeLayout(false);
            this.gbh8323dxwqbhxkf.PerformLayout();
            this.gbh8317wsqjysxl.ResumeLayout(false);
            this.gbh8317wsqjysxl.PerformLayout();
            this.groupBox79.ResumeLayout(false);
            this.groupBox79.PerformLayout();
            this.gbh8316ysjl.ResumeLayout(false);
            this.gbh8316ysjl.PerformLayout();
            this.gbh8322jgstbsy.ResumeLayout(false);
            this.gbh8322jgstbsy.PerformLayout();
            this.gbh8314bmgwlscs.ResumeLayout(false);
            this.gbh8314bmgwlscs.PerformLayout();
            this.gbh8315jyxljscs.ResumeLayout(false);
            this.gbh8315jyxljscs.PerformLayout();
            this.gbh8320lhjsgg.ResumeLayout(false);
            this.gbh8320lhjsgg.PerformLayout();
            this.gbh643jzktxhlqsxtjs.ResumeLayout(false);
            this.gbh643jzktxhlqsxtjs.PerformLayout();
            this.groupBox90.ResumeLayout(false);
            this.groupBox90.PerformLayout();
            this.gbh8311szyghfa.ResumeLayout(false);
            this.gbh8311szyghfa.PerformLayout();
            this.gbh8312ysqjcyjsxcp.ResumeLayout(false);
            this.gbh8312ysqjcyjsxcp.PerformLayout();
            this.gbh8313yycylyssly.ResumeLayout(false);
            this.gbh8313yycylyssly.PerformLayout();
            this.gbh8310gspsxtdjssz.ResumeLayout(false);
            this.gbh8310gspsxtdjssz.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox60.ResumeLayout(false);
            this.groupBox60.PerformLayout();
            this.gbh8338shrsysbxx.ResumeLayout(false);
            this.gbh8338shrsysbxx.PerformLayout();
            this.gbh834lryjznxts.ResumeLayout(false);
            this.gbh834lryjznxts.PerformLayout();
            this.gbh638jzkttfhqzz.ResumeLayout(false);
            this.gbh638jzkttfhqzz.PerformLayout();
            this.gbh836kzsnylyzb.ResumeLayout(false);
            this.gbh836kzsnylyzb.PerformLayout();
            this.gbh835jzktlrsxt.ResumeLayout(false);
            this.gbh835jzktlrsxt.PerformLayout();
            this.gbh644fdxtdwflhgl.ResumeLayout(false);
            this.gbh644fdxtdwflhgl.PerformLayout();
            this.gbh831whjgrgxnzb.ResumeLayout(false);
            this.gbh831whjgrgxnzb.PerformLayout();
            this.gbh416wqzbwxt.ResumeLayout(false);
            this.gbh416wqzbwxt.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.gbh824wckkqmj.ResumeLayout(false);
            this.gbh824wckkqmj.PerformLayout();
            this.gbh706bpdssjybyqxz.ResumeLayout(false);
            this.gbh706bpdssjybyqxz.PerformLayout();
            this.gbh705dtftyrxbdxxykz.ResumeLayout(false);
            this.gbh705dtftyrxbdxxykz.PerformLayout();
            this.gbh642jzgnktxt.ResumeLayout(false);
            this.gbh642jzgnktxt.PerformLayout();
            this.gbh702jzxfzmgl.ResumeLayout(false);
            this.gbh702jzxfzmgl.PerformLayout();
            this.gbh631jzzrtf.ResumeLayout(false);
            this.gbh631jzzrtf.PerformLayout();
            this.gbh704ggqyjnzmjkz.ResumeLayout(false);
            this.gbh704ggqyjnzmjkz.PerformLayout();
            this.gbh632jzjjtfxt.ResumeLayout(false);
            this.gbh632jzjjtfxt.PerformLayout();
            this.gbh659lrjztsyrl.ResumeLayout(false);
            this.gbh659lrjztsyrl.PerformLayout();
            this.gbh411jzqghbj.ResumeLayout(false);
            this.gbh411jzqghbj.PerformLayout();
            this.groupBox39.ResumeLayout(false);
            this.groupBox39.PerformLayout();
            this.gbh833jzgnktxtn.ResumeLayout(false);
            this.gbh833jzgnktxtn.PerformLayout();
            this.gbh6510rqrsqgnq.ResumeLayout(false);
            this.gbh6510rqrsqgnq.PerformLayout();
            this.gbh653dyskdjwdsktjnxb.ResumeLayout(false);
            this.gbh653dyskdjwdsktjnxb.PerformLayout();
            this.gbh502whjgzhbdsnrhjcs.ResumeLayout(false);
            this.gbh502whjgzhbdsnrhjcs.PerformLayout();
            this.gbh425wccrxshtydrxs.ResumeLayout(false);
            this.gbh425wccrxshtydrxs.PerformLayout();
            this.gbh656fjktqnxb.ResumeLayout(false);
            this.gbh656fjktqnxb.PerformLayout();
            this.gbh614dzjjrsb.ResumeLayout(false);
            this.gbh614dzjjrsb.PerformLayout();
            this.gbh655xsslsjz.ResumeLayout(false);
            this.gbh655xsslsjz.PerformLayout();
            this.gbh4210wcytmqmxdj.ResumeLayout(false);
            this.gbh4210wcytmqmxdj.PerformLayout();
            this.gbh701mpggfzm.ResumeLayout(false);
            this.gbh701mpggfzm.PerformLayout();
            this.gbh421jzdwhjgrgxn.ResumeLayout(false);
            this.gbh421jzdwhjgrgxn.PerformLayout();
            this.gbh654sdyrbjzzhxnxs.ResumeLayout(false);
            this.gbh654sdyrbjzzhxnxs.PerformLayout();
            this.gbh657zskhxfjkqtjq.ResumeLayout(false);
            this.gbh657zskhxfjkqtjq.PerformLayout();
            this.gbh611jzgrktfhjs.ResumeLayout(false);
            this.gbh611jzgrktfhjs.PerformLayout();
            this.gbh612jzgrktfswkfhjl.ResumeLayout(false);
            this.gbh612jzgrktfswkfhjl.PerformLayout();
            this.gbh615fjsbnxxd.ResumeLayout(false);
            this.gbh615fjsbnxxd.PerformLayout();
            this.gbh658dlsktjz.ResumeLayout(false);
            this.gbh658dlsktjz.PerformLayout();
            this.gbh428mqqmxdj.ResumeLayout(false);
            this.gbh428mqqmxdj.PerformLayout();
            this.gbh434zrtfjpfksj.ResumeLayout(false);
            this.gbh434zrtfjpfksj.PerformLayout();
            this.gbh652zqysxhls.ResumeLayout(false);
            this.gbh652zqysxhls.PerformLayout();
            this.gbh423jzcqbxz.ResumeLayout(false);
            this.gbh423jzcqbxz.PerformLayout();
            this.gbh501whzgrgxnzhbd.ResumeLayout(false);
            this.gbh501whzgrgxnzhbd.PerformLayout();
            this.gbh424tcjnsj.ResumeLayout(false);
            this.gbh424tcjnsj.PerformLayout();
            this.gbh429wdtcrgjcdmjbyq.ResumeLayout(false);
            this.gbh429wdtcrgjcdmjbyq.PerformLayout();
            this.gbh414wckqmjydbzxmjb.ResumeLayout(false);
            this.gbh414wckqmjydbzxmjb.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbh8319cdysjlkz.ResumeLayout(false);
            this.gbh8319cdysjlkz.PerformLayout();
            this.gbh8220ptggfwss.ResumeLayout(false);
            this.gbh8220ptggfwss.PerformLayout();
            this.gbh8318lsysjcss.ResumeLayout(false);
            this.gbh8318lsysjcss.PerformLayout();
            this.gbh8219ggjtjwzasj.ResumeLayout(false);
            this.gbh8219ggjtjwzasj.PerformLayout();
            this.gbh8218zxcdtccs.ResumeLayout(false);
            this.gbh8218zxcdtccs.PerformLayout();
            this.gbh829cdnhjzy.ResumeLayout(false);
            this.gbh829cdnhjzy.PerformLayout();
            this.gbh8216xtzwptlh.ResumeLayout(false);
            this.gbh8216xtzwptlh.PerformLayout();
            this.gbh822blmqgwr.ResumeLayout(false);
            this.gbh822blmqgwr.PerformLayout();
            this.gbh217jdtccs.ResumeLayout(false);
            this.gbh217jdtccs.PerformLayout();
            this.gbh825jzswfhq.ResumeLayout(false);
            this.gbh825jzswfhq.PerformLayout();
            this.gbh8214stxhcs.ResumeLayout(false);
            this.gbh8214stxhcs.PerformLayout();
            this.gbh821hdcdqmzy.ResumeLayout(false);
            this.gbh821hdcdqmzy.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.gbh838dxkjly.ResumeLayout(false);
            this.gbh838dxkjly.PerformLayout();
            this.gbh837rjjzdzb.ResumeLayout(false);
            this.gbh837rjjzdzb.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbh823jzrzyq.ResumeLayout(false);
            this.gbh823jzrzyq.PerformLayout();
            this.gbh8215ldljggld.ResumeLayout(false);
            this.gbh8215ldljggld.PerformLayout();
            this.gbh811cdxz.ResumeLayout(false);
            this.gbh811cdxz.PerformLayout();














            this.ResumeLayout(false);
        }
    }
}
