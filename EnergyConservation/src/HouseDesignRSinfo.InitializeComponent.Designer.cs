using System.Drawing;
using System.Windows.Forms;
namespace EnergyConservation
{
	partial class HouseDesignRSinfo
	{	
		void InitializeComponent()
		{
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.gbOperation = new System.Windows.Forms.GroupBox();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnSaveAndEditNext = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.gbInfos = new System.Windows.Forms.GroupBox();
            this.groupBox103 = new System.Windows.Forms.GroupBox();
            this.label132 = new System.Windows.Forms.Label();
            this.groupBox99 = new System.Windows.Forms.GroupBox();
            this.groupBox102 = new System.Windows.Forms.GroupBox();
            this.gbh8211zygnfjdsnzsj = new System.Windows.Forms.GroupBox();
            this.radioButton203 = new System.Windows.Forms.RadioButton();
            this.radioButton204 = new System.Windows.Forms.RadioButton();
            this.gbh8212zygnfjwhjggsxn = new System.Windows.Forms.GroupBox();
            this.radioButton205 = new System.Windows.Forms.RadioButton();
            this.radioButton206 = new System.Windows.Forms.RadioButton();
            this.gbh8213zszdkz = new System.Windows.Forms.GroupBox();
            this.radioButton207 = new System.Windows.Forms.RadioButton();
            this.radioButton208 = new System.Windows.Forms.RadioButton();
            this.gbh426wcwzy = new System.Windows.Forms.GroupBox();
            this.radioButton211 = new System.Windows.Forms.RadioButton();
            this.radioButton212 = new System.Windows.Forms.RadioButton();
            this.label103 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.groupBox108 = new System.Windows.Forms.GroupBox();
            this.gbh828dxckdyyhtndjk = new System.Windows.Forms.GroupBox();
            this.radioButton249 = new System.Windows.Forms.RadioButton();
            this.radioButton250 = new System.Windows.Forms.RadioButton();
            this.radioButton251 = new System.Windows.Forms.RadioButton();
            this.gbh639zygnqyqlzz = new System.Windows.Forms.GroupBox();
            this.radioButton213 = new System.Windows.Forms.RadioButton();
            this.radioButton214 = new System.Windows.Forms.RadioButton();
            this.radioButton215 = new System.Windows.Forms.RadioButton();
            this.gbh827snbssxgkz = new System.Windows.Forms.GroupBox();
            this.radioButton252 = new System.Windows.Forms.RadioButton();
            this.radioButton253 = new System.Windows.Forms.RadioButton();
            this.radioButton254 = new System.Windows.Forms.RadioButton();
            this.label130 = new System.Windows.Forms.Label();
            this.gbh826snghjjcdb = new System.Windows.Forms.GroupBox();
            this.radioButton216 = new System.Windows.Forms.RadioButton();
            this.radioButton217 = new System.Windows.Forms.RadioButton();
            this.radioButton218 = new System.Windows.Forms.RadioButton();
            this.label131 = new System.Windows.Forms.Label();
            this.gbh635xjyjtfhqcs = new System.Windows.Forms.GroupBox();
            this.radioButton219 = new System.Windows.Forms.RadioButton();
            this.radioButton220 = new System.Windows.Forms.RadioButton();
            this.radioButton221 = new System.Windows.Forms.RadioButton();
            this.gbh637cftf = new System.Windows.Forms.GroupBox();
            this.radioButton222 = new System.Windows.Forms.RadioButton();
            this.radioButton223 = new System.Windows.Forms.RadioButton();
            this.radioButton224 = new System.Windows.Forms.RadioButton();
            this.gbh824jzjjmwsj = new System.Windows.Forms.GroupBox();
            this.radioButton225 = new System.Windows.Forms.RadioButton();
            this.radioButton226 = new System.Windows.Forms.RadioButton();
            this.radioButton227 = new System.Windows.Forms.RadioButton();
            this.label108 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.label110 = new System.Windows.Forms.Label();
            this.label111 = new System.Windows.Forms.Label();
            this.gbh634xxkqqlzz = new System.Windows.Forms.GroupBox();
            this.radioButton228 = new System.Windows.Forms.RadioButton();
            this.radioButton231 = new System.Windows.Forms.RadioButton();
            this.radioButton232 = new System.Windows.Forms.RadioButton();
            this.label113 = new System.Windows.Forms.Label();
            this.label115 = new System.Windows.Forms.Label();
            this.groupBox118 = new System.Windows.Forms.GroupBox();
            this.gbh832jzktxtfjndwd = new System.Windows.Forms.GroupBox();
            this.radioButton245 = new System.Windows.Forms.RadioButton();
            this.radioButton246 = new System.Windows.Forms.RadioButton();
            this.gbh8210snwhj = new System.Windows.Forms.GroupBox();
            this.radioButton247 = new System.Windows.Forms.RadioButton();
            this.radioButton248 = new System.Windows.Forms.RadioButton();
            this.label128 = new System.Windows.Forms.Label();
            this.label129 = new System.Windows.Forms.Label();
            this.gbh824wdhdxwqgrxn = new System.Windows.Forms.GroupBox();
            this.radioButton241 = new System.Windows.Forms.RadioButton();
            this.radioButton242 = new System.Windows.Forms.RadioButton();
            this.gbh4215wqhwmrqfjlsj = new System.Windows.Forms.GroupBox();
            this.radioButton235 = new System.Windows.Forms.RadioButton();
            this.radioButton236 = new System.Windows.Forms.RadioButton();
            this.gbh703snzmzl = new System.Windows.Forms.GroupBox();
            this.radioButton243 = new System.Windows.Forms.RadioButton();
            this.radioButton244 = new System.Windows.Forms.RadioButton();
            this.label126 = new System.Windows.Forms.Label();
            this.gbh4214gnktfjdm = new System.Windows.Forms.GroupBox();
            this.radioButton239 = new System.Windows.Forms.RadioButton();
            this.radioButton240 = new System.Windows.Forms.RadioButton();
            this.label127 = new System.Windows.Forms.Label();
            this.label121 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.label124 = new System.Windows.Forms.Label();
            this.label125 = new System.Windows.Forms.Label();
            this.groupBox71 = new System.Windows.Forms.GroupBox();
            this.groupBox72 = new System.Windows.Forms.GroupBox();
            this.gbh8335zthdxsj = new System.Windows.Forms.GroupBox();
            this.radioButton197 = new System.Windows.Forms.RadioButton();
            this.radioButton198 = new System.Windows.Forms.RadioButton();
            this.label96 = new System.Windows.Forms.Label();
            this.gbh8332yjbj = new System.Windows.Forms.GroupBox();
            this.radioButton141 = new System.Windows.Forms.RadioButton();
            this.radioButton142 = new System.Windows.Forms.RadioButton();
            this.gbh8333msxttjyzxyth = new System.Windows.Forms.GroupBox();
            this.radioButton145 = new System.Windows.Forms.RadioButton();
            this.radioButton146 = new System.Windows.Forms.RadioButton();
            this.gbh8334yzgj = new System.Windows.Forms.GroupBox();
            this.radioButton149 = new System.Windows.Forms.RadioButton();
            this.radioButton150 = new System.Windows.Forms.RadioButton();
            this.gbh839jyjzwgzly = new System.Windows.Forms.GroupBox();
            this.radioButton151 = new System.Windows.Forms.RadioButton();
            this.radioButton152 = new System.Windows.Forms.RadioButton();
            this.label72 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.groupBox82 = new System.Windows.Forms.GroupBox();
            this.gbh8330gnjxjzjgcl = new System.Windows.Forms.GroupBox();
            this.radioButton159 = new System.Windows.Forms.RadioButton();
            this.radioButton160 = new System.Windows.Forms.RadioButton();
            this.radioButton161 = new System.Windows.Forms.RadioButton();
            this.gbh8336kzlyhkzxhcl = new System.Windows.Forms.GroupBox();
            this.radioButton162 = new System.Windows.Forms.RadioButton();
            this.radioButton163 = new System.Windows.Forms.RadioButton();
            this.radioButton164 = new System.Windows.Forms.RadioButton();
            this.gbh8326jzxtgzclhj = new System.Windows.Forms.GroupBox();
            this.radioButton165 = new System.Windows.Forms.RadioButton();
            this.radioButton166 = new System.Windows.Forms.RadioButton();
            this.radioButton167 = new System.Windows.Forms.RadioButton();
            this.gbh8329gjgqgc = new System.Windows.Forms.GroupBox();
            this.radioButton177 = new System.Windows.Forms.RadioButton();
            this.radioButton178 = new System.Windows.Forms.RadioButton();
            this.radioButton179 = new System.Windows.Forms.RadioButton();
            this.gbh8331yjbhlt = new System.Windows.Forms.GroupBox();
            this.radioButton189 = new System.Windows.Forms.RadioButton();
            this.radioButton190 = new System.Windows.Forms.RadioButton();
            this.radioButton191 = new System.Windows.Forms.RadioButton();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label93 = new System.Windows.Forms.Label();
            this.gbh8325jcfayjgtxyh = new System.Windows.Forms.GroupBox();
            this.radioButton192 = new System.Windows.Forms.RadioButton();
            this.radioButton193 = new System.Windows.Forms.RadioButton();
            this.radioButton194 = new System.Windows.Forms.RadioButton();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.groupBox96 = new System.Windows.Forms.GroupBox();
            this.gbh8327lzzxslgj = new System.Windows.Forms.GroupBox();
            this.radioButton195 = new System.Windows.Forms.RadioButton();
            this.radioButton196 = new System.Windows.Forms.RadioButton();
            this.gbh8324jzzxyfsgz = new System.Windows.Forms.GroupBox();
            this.radioButton201 = new System.Windows.Forms.RadioButton();
            this.radioButton202 = new System.Windows.Forms.RadioButton();
            this.label98 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label102 = new System.Windows.Forms.Label();
            this.groupBox68 = new System.Windows.Forms.GroupBox();
            this.groupBox70 = new System.Windows.Forms.GroupBox();
            this.gbh8320lhggcys = new System.Windows.Forms.GroupBox();
            this.radioButton147 = new System.Windows.Forms.RadioButton();
            this.radioButton148 = new System.Windows.Forms.RadioButton();
            this.gbh8321fctsyly = new System.Windows.Forms.GroupBox();
            this.radioButton153 = new System.Windows.Forms.RadioButton();
            this.radioButton154 = new System.Windows.Forms.RadioButton();
            this.gbh8323dxwqbhxkf = new System.Windows.Forms.GroupBox();
            this.radioButton155 = new System.Windows.Forms.RadioButton();
            this.radioButton156 = new System.Windows.Forms.RadioButton();
            this.gbh8317wsqjysxl = new System.Windows.Forms.GroupBox();
            this.radioButton157 = new System.Windows.Forms.RadioButton();
            this.radioButton158 = new System.Windows.Forms.RadioButton();
            this.label78 = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.groupBox79 = new System.Windows.Forms.GroupBox();
            this.gbh8316ysjl = new System.Windows.Forms.GroupBox();
            this.radioButton168 = new System.Windows.Forms.RadioButton();
            this.radioButton169 = new System.Windows.Forms.RadioButton();
            this.radioButton170 = new System.Windows.Forms.RadioButton();
            this.gbh8322jgstbsy = new System.Windows.Forms.GroupBox();
            this.radioButton171 = new System.Windows.Forms.RadioButton();
            this.radioButton172 = new System.Windows.Forms.RadioButton();
            this.radioButton173 = new System.Windows.Forms.RadioButton();
            this.gbh8314bmgwlscs = new System.Windows.Forms.GroupBox();
            this.radioButton174 = new System.Windows.Forms.RadioButton();
            this.radioButton175 = new System.Windows.Forms.RadioButton();
            this.radioButton176 = new System.Windows.Forms.RadioButton();
            this.gbh8315jyxljscs = new System.Windows.Forms.GroupBox();
            this.radioButton180 = new System.Windows.Forms.RadioButton();
            this.radioButton181 = new System.Windows.Forms.RadioButton();
            this.radioButton182 = new System.Windows.Forms.RadioButton();
            this.gbh8320lhjsgg = new System.Windows.Forms.GroupBox();
            this.radioButton183 = new System.Windows.Forms.RadioButton();
            this.radioButton184 = new System.Windows.Forms.RadioButton();
            this.radioButton185 = new System.Windows.Forms.RadioButton();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.gbh643jzktxhlqsxtjs = new System.Windows.Forms.GroupBox();
            this.radioButton186 = new System.Windows.Forms.RadioButton();
            this.radioButton187 = new System.Windows.Forms.RadioButton();
            this.radioButton188 = new System.Windows.Forms.RadioButton();
            this.label91 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.groupBox90 = new System.Windows.Forms.GroupBox();
            this.gbh8311szyghfa = new System.Windows.Forms.GroupBox();
            this.radioButton209 = new System.Windows.Forms.RadioButton();
            this.radioButton210 = new System.Windows.Forms.RadioButton();
            this.gbh8312ysqjcyjsxcp = new System.Windows.Forms.GroupBox();
            this.radioButton229 = new System.Windows.Forms.RadioButton();
            this.radioButton230 = new System.Windows.Forms.RadioButton();
            this.gbh8313yycylyssly = new System.Windows.Forms.GroupBox();
            this.radioButton233 = new System.Windows.Forms.RadioButton();
            this.radioButton234 = new System.Windows.Forms.RadioButton();
            this.gbh8310gspsxtdjssz = new System.Windows.Forms.GroupBox();
            this.radioButton237 = new System.Windows.Forms.RadioButton();
            this.radioButton238 = new System.Windows.Forms.RadioButton();
            this.label112 = new System.Windows.Forms.Label();
            this.label114 = new System.Windows.Forms.Label();
            this.label116 = new System.Windows.Forms.Label();
            this.label117 = new System.Windows.Forms.Label();
            this.label118 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox60 = new System.Windows.Forms.GroupBox();
            this.gbh8338shrsysbxx = new System.Windows.Forms.GroupBox();
            this.radioButton139 = new System.Windows.Forms.RadioButton();
            this.radioButton140 = new System.Windows.Forms.RadioButton();
            this.gbh834lryjznxts = new System.Windows.Forms.GroupBox();
            this.radioButton133 = new System.Windows.Forms.RadioButton();
            this.radioButton134 = new System.Windows.Forms.RadioButton();
            this.gbh638jzkttfhqzz = new System.Windows.Forms.GroupBox();
            this.radioButton127 = new System.Windows.Forms.RadioButton();
            this.radioButton128 = new System.Windows.Forms.RadioButton();
            this.gbh836kzsnylyzb = new System.Windows.Forms.GroupBox();
            this.radioButton143 = new System.Windows.Forms.RadioButton();
            this.radioButton144 = new System.Windows.Forms.RadioButton();
            this.gbh835jzktlrsxt = new System.Windows.Forms.GroupBox();
            this.radioButton135 = new System.Windows.Forms.RadioButton();
            this.radioButton136 = new System.Windows.Forms.RadioButton();
            this.label73 = new System.Windows.Forms.Label();
            this.gbh644fdxtdwflhgl = new System.Windows.Forms.GroupBox();
            this.radioButton129 = new System.Windows.Forms.RadioButton();
            this.radioButton130 = new System.Windows.Forms.RadioButton();
            this.label74 = new System.Windows.Forms.Label();
            this.gbh831whjgrgxnzb = new System.Windows.Forms.GroupBox();
            this.radioButton137 = new System.Windows.Forms.RadioButton();
            this.radioButton138 = new System.Windows.Forms.RadioButton();
            this.label69 = new System.Windows.Forms.Label();
            this.gbh416wqzbwxt = new System.Windows.Forms.GroupBox();
            this.radioButton131 = new System.Windows.Forms.RadioButton();
            this.radioButton132 = new System.Windows.Forms.RadioButton();
            this.label70 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.gbh824wckkqmj = new System.Windows.Forms.GroupBox();
            this.radioButton38 = new System.Windows.Forms.RadioButton();
            this.radioButton39 = new System.Windows.Forms.RadioButton();
            this.radioButton43 = new System.Windows.Forms.RadioButton();
            this.gbh706bpdssjybyqxz = new System.Windows.Forms.GroupBox();
            this.radioButton50 = new System.Windows.Forms.RadioButton();
            this.radioButton51 = new System.Windows.Forms.RadioButton();
            this.radioButton55 = new System.Windows.Forms.RadioButton();
            this.gbh705dtftyrxbdxxykz = new System.Windows.Forms.GroupBox();
            this.radioButton56 = new System.Windows.Forms.RadioButton();
            this.radioButton57 = new System.Windows.Forms.RadioButton();
            this.radioButton61 = new System.Windows.Forms.RadioButton();
            this.gbh642jzgnktxt = new System.Windows.Forms.GroupBox();
            this.radioButton62 = new System.Windows.Forms.RadioButton();
            this.radioButton63 = new System.Windows.Forms.RadioButton();
            this.radioButton64 = new System.Windows.Forms.RadioButton();
            this.gbh702jzxfzmgl = new System.Windows.Forms.GroupBox();
            this.radioButton65 = new System.Windows.Forms.RadioButton();
            this.radioButton66 = new System.Windows.Forms.RadioButton();
            this.radioButton67 = new System.Windows.Forms.RadioButton();
            this.gbh631jzzrtf = new System.Windows.Forms.GroupBox();
            this.radioButton68 = new System.Windows.Forms.RadioButton();
            this.radioButton69 = new System.Windows.Forms.RadioButton();
            this.radioButton70 = new System.Windows.Forms.RadioButton();
            this.gbh704ggqyjnzmjkz = new System.Windows.Forms.GroupBox();
            this.radioButton71 = new System.Windows.Forms.RadioButton();
            this.radioButton72 = new System.Windows.Forms.RadioButton();
            this.radioButton73 = new System.Windows.Forms.RadioButton();
            this.gbh632jzjjtfxt = new System.Windows.Forms.GroupBox();
            this.radioButton74 = new System.Windows.Forms.RadioButton();
            this.radioButton75 = new System.Windows.Forms.RadioButton();
            this.radioButton76 = new System.Windows.Forms.RadioButton();
            this.gbh659lrjztsyrl = new System.Windows.Forms.GroupBox();
            this.radioButton77 = new System.Windows.Forms.RadioButton();
            this.radioButton78 = new System.Windows.Forms.RadioButton();
            this.radioButton79 = new System.Windows.Forms.RadioButton();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.gbh411jzqghbj = new System.Windows.Forms.GroupBox();
            this.radioButton80 = new System.Windows.Forms.RadioButton();
            this.radioButton81 = new System.Windows.Forms.RadioButton();
            this.radioButton82 = new System.Windows.Forms.RadioButton();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.groupBox39 = new System.Windows.Forms.GroupBox();
            this.gbh833jzgnktxtn = new System.Windows.Forms.GroupBox();
            this.radioButton125 = new System.Windows.Forms.RadioButton();
            this.radioButton126 = new System.Windows.Forms.RadioButton();
            this.label64 = new System.Windows.Forms.Label();
            this.gbh6510rqrsqgnq = new System.Windows.Forms.GroupBox();
            this.radioButton113 = new System.Windows.Forms.RadioButton();
            this.radioButton114 = new System.Windows.Forms.RadioButton();
            this.gbh653dyskdjwdsktjnxb = new System.Windows.Forms.GroupBox();
            this.radioButton101 = new System.Windows.Forms.RadioButton();
            this.radioButton102 = new System.Windows.Forms.RadioButton();
            this.gbh502whjgzhbdsnrhjcs = new System.Windows.Forms.GroupBox();
            this.radioButton83 = new System.Windows.Forms.RadioButton();
            this.radioButton84 = new System.Windows.Forms.RadioButton();
            this.gbh425wccrxshtydrxs = new System.Windows.Forms.GroupBox();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.gbh656fjktqnxb = new System.Windows.Forms.GroupBox();
            this.radioButton115 = new System.Windows.Forms.RadioButton();
            this.radioButton116 = new System.Windows.Forms.RadioButton();
            this.gbh614dzjjrsb = new System.Windows.Forms.GroupBox();
            this.radioButton103 = new System.Windows.Forms.RadioButton();
            this.radioButton104 = new System.Windows.Forms.RadioButton();
            this.gbh655xsslsjz = new System.Windows.Forms.GroupBox();
            this.radioButton123 = new System.Windows.Forms.RadioButton();
            this.radioButton124 = new System.Windows.Forms.RadioButton();
            this.label63 = new System.Windows.Forms.Label();
            this.gbh4210wcytmqmxdj = new System.Windows.Forms.GroupBox();
            this.radioButton85 = new System.Windows.Forms.RadioButton();
            this.radioButton86 = new System.Windows.Forms.RadioButton();
            this.gbh701mpggfzm = new System.Windows.Forms.GroupBox();
            this.radioButton117 = new System.Windows.Forms.RadioButton();
            this.radioButton118 = new System.Windows.Forms.RadioButton();
            this.gbh421jzdwhjgrgxn = new System.Windows.Forms.GroupBox();
            this.radioButton87 = new System.Windows.Forms.RadioButton();
            this.radioButton88 = new System.Windows.Forms.RadioButton();
            this.label62 = new System.Windows.Forms.Label();
            this.gbh654sdyrbjzzhxnxs = new System.Windows.Forms.GroupBox();
            this.radioButton105 = new System.Windows.Forms.RadioButton();
            this.radioButton106 = new System.Windows.Forms.RadioButton();
            this.gbh657zskhxfjkqtjq = new System.Windows.Forms.GroupBox();
            this.radioButton119 = new System.Windows.Forms.RadioButton();
            this.radioButton120 = new System.Windows.Forms.RadioButton();
            this.gbh611jzgrktfhjs = new System.Windows.Forms.GroupBox();
            this.radioButton93 = new System.Windows.Forms.RadioButton();
            this.radioButton94 = new System.Windows.Forms.RadioButton();
            this.label61 = new System.Windows.Forms.Label();
            this.gbh612jzgrktfswkfhjl = new System.Windows.Forms.GroupBox();
            this.radioButton111 = new System.Windows.Forms.RadioButton();
            this.radioButton112 = new System.Windows.Forms.RadioButton();
            this.label60 = new System.Windows.Forms.Label();
            this.gbh615fjsbnxxd = new System.Windows.Forms.GroupBox();
            this.radioButton107 = new System.Windows.Forms.RadioButton();
            this.radioButton108 = new System.Windows.Forms.RadioButton();
            this.gbh658dlsktjz = new System.Windows.Forms.GroupBox();
            this.radioButton121 = new System.Windows.Forms.RadioButton();
            this.radioButton122 = new System.Windows.Forms.RadioButton();
            this.gbh428mqqmxdj = new System.Windows.Forms.GroupBox();
            this.radioButton37 = new System.Windows.Forms.RadioButton();
            this.radioButton44 = new System.Windows.Forms.RadioButton();
            this.label59 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.gbh434zrtfjpfksj = new System.Windows.Forms.GroupBox();
            this.radioButton95 = new System.Windows.Forms.RadioButton();
            this.radioButton96 = new System.Windows.Forms.RadioButton();
            this.gbh652zqysxhls = new System.Windows.Forms.GroupBox();
            this.radioButton109 = new System.Windows.Forms.RadioButton();
            this.radioButton110 = new System.Windows.Forms.RadioButton();
            this.gbh423jzcqbxz = new System.Windows.Forms.GroupBox();
            this.radioButton89 = new System.Windows.Forms.RadioButton();
            this.radioButton90 = new System.Windows.Forms.RadioButton();
            this.label56 = new System.Windows.Forms.Label();
            this.gbh501whzgrgxnzhbd = new System.Windows.Forms.GroupBox();
            this.radioButton97 = new System.Windows.Forms.RadioButton();
            this.radioButton98 = new System.Windows.Forms.RadioButton();
            this.label52 = new System.Windows.Forms.Label();
            this.gbh424tcjnsj = new System.Windows.Forms.GroupBox();
            this.radioButton45 = new System.Windows.Forms.RadioButton();
            this.radioButton49 = new System.Windows.Forms.RadioButton();
            this.label55 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.gbh429wdtcrgjcdmjbyq = new System.Windows.Forms.GroupBox();
            this.radioButton99 = new System.Windows.Forms.RadioButton();
            this.radioButton100 = new System.Windows.Forms.RadioButton();
            this.label36 = new System.Windows.Forms.Label();
            this.gbh414wckqmjydbzxmjb = new System.Windows.Forms.GroupBox();
            this.radioButton91 = new System.Windows.Forms.RadioButton();
            this.radioButton92 = new System.Windows.Forms.RadioButton();
            this.label40 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.tbjzgcjgkzcxzx = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbkextiaow = new System.Windows.Forms.TextBox();
            this.tbzhixbiaoz = new System.Windows.Forms.TextBox();
            this.tbSubPrjName = new System.Windows.Forms.TextBox();
            this.btnSelectSubPrj = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gbh8319cdysjlkz = new System.Windows.Forms.GroupBox();
            this.radioButton40 = new System.Windows.Forms.RadioButton();
            this.radioButton41 = new System.Windows.Forms.RadioButton();
            this.radioButton42 = new System.Windows.Forms.RadioButton();
            this.gbh8220ptggfwss = new System.Windows.Forms.GroupBox();
            this.radioButton46 = new System.Windows.Forms.RadioButton();
            this.radioButton47 = new System.Windows.Forms.RadioButton();
            this.radioButton48 = new System.Windows.Forms.RadioButton();
            this.gbh8318lsysjcss = new System.Windows.Forms.GroupBox();
            this.radioButton52 = new System.Windows.Forms.RadioButton();
            this.radioButton53 = new System.Windows.Forms.RadioButton();
            this.radioButton54 = new System.Windows.Forms.RadioButton();
            this.gbh8219ggjtjwzasj = new System.Windows.Forms.GroupBox();
            this.radioButton58 = new System.Windows.Forms.RadioButton();
            this.radioButton59 = new System.Windows.Forms.RadioButton();
            this.radioButton60 = new System.Windows.Forms.RadioButton();
            this.gbh8218zxcdtccs = new System.Windows.Forms.GroupBox();
            this.radioButton25 = new System.Windows.Forms.RadioButton();
            this.radioButton26 = new System.Windows.Forms.RadioButton();
            this.radioButton27 = new System.Windows.Forms.RadioButton();
            this.gbh829cdnhjzy = new System.Windows.Forms.GroupBox();
            this.radioButton19 = new System.Windows.Forms.RadioButton();
            this.radioButton20 = new System.Windows.Forms.RadioButton();
            this.radioButton21 = new System.Windows.Forms.RadioButton();
            this.gbh8216xtzwptlh = new System.Windows.Forms.GroupBox();
            this.radioButton28 = new System.Windows.Forms.RadioButton();
            this.radioButton29 = new System.Windows.Forms.RadioButton();
            this.radioButton30 = new System.Windows.Forms.RadioButton();
            this.gbh822blmqgwr = new System.Windows.Forms.GroupBox();
            this.radioButton16 = new System.Windows.Forms.RadioButton();
            this.radioButton17 = new System.Windows.Forms.RadioButton();
            this.radioButton18 = new System.Windows.Forms.RadioButton();
            this.gbh217jdtccs = new System.Windows.Forms.GroupBox();
            this.radioButton31 = new System.Windows.Forms.RadioButton();
            this.radioButton32 = new System.Windows.Forms.RadioButton();
            this.radioButton33 = new System.Windows.Forms.RadioButton();
            this.gbh825jzswfhq = new System.Windows.Forms.GroupBox();
            this.radioButton22 = new System.Windows.Forms.RadioButton();
            this.radioButton23 = new System.Windows.Forms.RadioButton();
            this.radioButton24 = new System.Windows.Forms.RadioButton();
            this.gbh8214stxhcs = new System.Windows.Forms.GroupBox();
            this.radioButton34 = new System.Windows.Forms.RadioButton();
            this.radioButton35 = new System.Windows.Forms.RadioButton();
            this.radioButton36 = new System.Windows.Forms.RadioButton();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.gbh821hdcdqmzy = new System.Windows.Forms.GroupBox();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.gbh838dxkjly = new System.Windows.Forms.GroupBox();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.gbh837rjjzdzb = new System.Windows.Forms.GroupBox();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbh823jzrzyq = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.gbh8215ldljggld = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.gbh811cdxz = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.gbOperation.SuspendLayout();
            this.gbInfos.SuspendLayout();
            this.groupBox103.SuspendLayout();
            this.groupBox99.SuspendLayout();
            this.groupBox102.SuspendLayout();
            this.gbh8211zygnfjdsnzsj.SuspendLayout();
            this.gbh8212zygnfjwhjggsxn.SuspendLayout();
            this.gbh8213zszdkz.SuspendLayout();
            this.gbh426wcwzy.SuspendLayout();
            this.groupBox108.SuspendLayout();
            this.gbh828dxckdyyhtndjk.SuspendLayout();
            this.gbh639zygnqyqlzz.SuspendLayout();
            this.gbh827snbssxgkz.SuspendLayout();
            this.gbh826snghjjcdb.SuspendLayout();
            this.gbh635xjyjtfhqcs.SuspendLayout();
            this.gbh637cftf.SuspendLayout();
            this.gbh824jzjjmwsj.SuspendLayout();
            this.gbh634xxkqqlzz.SuspendLayout();
            this.groupBox118.SuspendLayout();
            this.gbh832jzktxtfjndwd.SuspendLayout();
            this.gbh8210snwhj.SuspendLayout();
            this.gbh824wdhdxwqgrxn.SuspendLayout();
            this.gbh4215wqhwmrqfjlsj.SuspendLayout();
            this.gbh703snzmzl.SuspendLayout();
            this.gbh4214gnktfjdm.SuspendLayout();
            this.groupBox71.SuspendLayout();
            this.groupBox72.SuspendLayout();
            this.gbh8335zthdxsj.SuspendLayout();
            this.gbh8332yjbj.SuspendLayout();
            this.gbh8333msxttjyzxyth.SuspendLayout();
            this.gbh8334yzgj.SuspendLayout();
            this.gbh839jyjzwgzly.SuspendLayout();
            this.groupBox82.SuspendLayout();
            this.gbh8330gnjxjzjgcl.SuspendLayout();
            this.gbh8336kzlyhkzxhcl.SuspendLayout();
            this.gbh8326jzxtgzclhj.SuspendLayout();
            this.gbh8329gjgqgc.SuspendLayout();
            this.gbh8331yjbhlt.SuspendLayout();
            this.gbh8325jcfayjgtxyh.SuspendLayout();
            this.groupBox96.SuspendLayout();
            this.gbh8327lzzxslgj.SuspendLayout();
            this.gbh8324jzzxyfsgz.SuspendLayout();
            this.groupBox68.SuspendLayout();
            this.groupBox70.SuspendLayout();
            this.gbh8320lhggcys.SuspendLayout();
            this.gbh8321fctsyly.SuspendLayout();
            this.gbh8323dxwqbhxkf.SuspendLayout();
            this.gbh8317wsqjysxl.SuspendLayout();
            this.groupBox79.SuspendLayout();
            this.gbh8316ysjl.SuspendLayout();
            this.gbh8322jgstbsy.SuspendLayout();
            this.gbh8314bmgwlscs.SuspendLayout();
            this.gbh8315jyxljscs.SuspendLayout();
            this.gbh8320lhjsgg.SuspendLayout();
            this.gbh643jzktxhlqsxtjs.SuspendLayout();
            this.groupBox90.SuspendLayout();
            this.gbh8311szyghfa.SuspendLayout();
            this.gbh8312ysqjcyjsxcp.SuspendLayout();
            this.gbh8313yycylyssly.SuspendLayout();
            this.gbh8310gspsxtdjssz.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox60.SuspendLayout();
            this.gbh8338shrsysbxx.SuspendLayout();
            this.gbh834lryjznxts.SuspendLayout();
            this.gbh638jzkttfhqzz.SuspendLayout();
            this.gbh836kzsnylyzb.SuspendLayout();
            this.gbh835jzktlrsxt.SuspendLayout();
            this.gbh644fdxtdwflhgl.SuspendLayout();
            this.gbh831whjgrgxnzb.SuspendLayout();
            this.gbh416wqzbwxt.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.gbh824wckkqmj.SuspendLayout();
            this.gbh706bpdssjybyqxz.SuspendLayout();
            this.gbh705dtftyrxbdxxykz.SuspendLayout();
            this.gbh642jzgnktxt.SuspendLayout();
            this.gbh702jzxfzmgl.SuspendLayout();
            this.gbh631jzzrtf.SuspendLayout();
            this.gbh704ggqyjnzmjkz.SuspendLayout();
            this.gbh632jzjjtfxt.SuspendLayout();
            this.gbh659lrjztsyrl.SuspendLayout();
            this.gbh411jzqghbj.SuspendLayout();
            this.groupBox39.SuspendLayout();
            this.gbh833jzgnktxtn.SuspendLayout();
            this.gbh6510rqrsqgnq.SuspendLayout();
            this.gbh653dyskdjwdsktjnxb.SuspendLayout();
            this.gbh502whjgzhbdsnrhjcs.SuspendLayout();
            this.gbh425wccrxshtydrxs.SuspendLayout();
            this.gbh656fjktqnxb.SuspendLayout();
            this.gbh614dzjjrsb.SuspendLayout();
            this.gbh655xsslsjz.SuspendLayout();
            this.gbh4210wcytmqmxdj.SuspendLayout();
            this.gbh701mpggfzm.SuspendLayout();
            this.gbh421jzdwhjgrgxn.SuspendLayout();
            this.gbh654sdyrbjzzhxnxs.SuspendLayout();
            this.gbh657zskhxfjkqtjq.SuspendLayout();
            this.gbh611jzgrktfhjs.SuspendLayout();
            this.gbh612jzgrktfswkfhjl.SuspendLayout();
            this.gbh615fjsbnxxd.SuspendLayout();
            this.gbh658dlsktjz.SuspendLayout();
            this.gbh428mqqmxdj.SuspendLayout();
            this.gbh434zrtfjpfksj.SuspendLayout();
            this.gbh652zqysxhls.SuspendLayout();
            this.gbh423jzcqbxz.SuspendLayout();
            this.gbh501whzgrgxnzhbd.SuspendLayout();
            this.gbh424tcjnsj.SuspendLayout();
            this.gbh429wdtcrgjcdmjbyq.SuspendLayout();
            this.gbh414wckqmjydbzxmjb.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gbh8319cdysjlkz.SuspendLayout();
            this.gbh8220ptggfwss.SuspendLayout();
            this.gbh8318lsysjcss.SuspendLayout();
            this.gbh8219ggjtjwzasj.SuspendLayout();
            this.gbh8218zxcdtccs.SuspendLayout();
            this.gbh829cdnhjzy.SuspendLayout();
            this.gbh8216xtzwptlh.SuspendLayout();
            this.gbh822blmqgwr.SuspendLayout();
            this.gbh217jdtccs.SuspendLayout();
            this.gbh825jzswfhq.SuspendLayout();
            this.gbh8214stxhcs.SuspendLayout();
            this.gbh821hdcdqmzy.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.gbh838dxkjly.SuspendLayout();
            this.gbh837rjjzdzb.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbh823jzrzyq.SuspendLayout();
            this.gbh8215ldljggld.SuspendLayout();
            this.gbh811cdxz.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbMain.Controls.Add(this.gbOperation);
            this.gbMain.Controls.Add(this.gbInfos);
            this.gbMain.Location = new System.Drawing.Point(57, 12);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(753, 4713);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // gbOperation
            // 
            this.gbOperation.Controls.Add(this.btncancel);
            this.gbOperation.Controls.Add(this.btnSaveAndEditNext);
            this.gbOperation.Controls.Add(this.btnok);
            this.gbOperation.Location = new System.Drawing.Point(0, 4657);
            this.gbOperation.Name = "gbOperation";
            this.gbOperation.Size = new System.Drawing.Size(753, 47);
            this.gbOperation.TabIndex = 74;
            this.gbOperation.TabStop = false;
            // 
            // btncancel
            // 
            this.btncancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(663, 9);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(89, 34);
            this.btncancel.TabIndex = 56;
            this.btncancel.Text = "取消";
            this.btncancel.UseVisualStyleBackColor = true;
            // 
            // btnSaveAndEditNext
            // 
            this.btnSaveAndEditNext.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSaveAndEditNext.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSaveAndEditNext.Location = new System.Drawing.Point(310, 9);
            this.btnSaveAndEditNext.Name = "btnSaveAndEditNext";
            this.btnSaveAndEditNext.Size = new System.Drawing.Size(117, 34);
            this.btnSaveAndEditNext.TabIndex = 57;
            this.btnSaveAndEditNext.Text = "保存并填写下一项";
            this.btnSaveAndEditNext.UseVisualStyleBackColor = true;
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnok.Location = new System.Drawing.Point(1, 9);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(89, 34);
            this.btnok.TabIndex = 55;
            this.btnok.Text = "保存并关闭";
            this.btnok.UseVisualStyleBackColor = true;
            // 
            // gbInfos
            // 
            this.gbInfos.Controls.Add(this.groupBox103);
            this.gbInfos.Controls.Add(this.groupBox99);
            this.gbInfos.Controls.Add(this.groupBox71);
            this.gbInfos.Controls.Add(this.groupBox68);
            this.gbInfos.Controls.Add(this.groupBox10);
            this.gbInfos.Controls.Add(this.tbjzgcjgkzcxzx);
            this.gbInfos.Controls.Add(this.label5);
            this.gbInfos.Controls.Add(this.tbkextiaow);
            this.gbInfos.Controls.Add(this.tbzhixbiaoz);
            this.gbInfos.Controls.Add(this.tbSubPrjName);
            this.gbInfos.Controls.Add(this.btnSelectSubPrj);
            this.gbInfos.Controls.Add(this.label4);
            this.gbInfos.Controls.Add(this.label3);
            this.gbInfos.Controls.Add(this.label2);
            this.gbInfos.Controls.Add(this.label1);
            this.gbInfos.Controls.Add(this.groupBox2);
            this.gbInfos.Location = new System.Drawing.Point(0, 0);
            this.gbInfos.Name = "gbInfos";
            this.gbInfos.Size = new System.Drawing.Size(753, 4656);
            this.gbInfos.TabIndex = 59;
            this.gbInfos.TabStop = false;
            // 
            // groupBox103
            // 
            this.groupBox103.Controls.Add(this.label132);
            this.groupBox103.Location = new System.Drawing.Point(38, 4539);
            this.groupBox103.Name = "groupBox103";
            this.groupBox103.Size = new System.Drawing.Size(664, 110);
            this.groupBox103.TabIndex = 73;
            this.groupBox103.TabStop = false;
            // 
            // label132
            // 
            this.label132.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label132.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label132.Location = new System.Drawing.Point(3, 17);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(658, 90);
            this.label132.TabIndex = 70;
            this.label132.Text = "填写说明：\r\n\r\n1.本表由项目设计单位填写；\r\n2.本表按子项填写，但居住建筑配套的地下车库、设备用房位于" +
    "住宅底部等有独立编号的应与其主体建筑合并填写，子项名称应注明*#楼配套车库，与其主体建筑共同执" +
    "行《标准》第8章。绿色建筑技术措施都相同且位于同一建筑用地内的子项可合并填写；";
            // 
            // groupBox99
            // 
            this.groupBox99.Controls.Add(this.groupBox102);
            this.groupBox99.Controls.Add(this.label107);
            this.groupBox99.Controls.Add(this.groupBox108);
            this.groupBox99.Controls.Add(this.groupBox118);
            this.groupBox99.Controls.Add(this.label123);
            this.groupBox99.Controls.Add(this.label124);
            this.groupBox99.Controls.Add(this.label125);
            this.groupBox99.Location = new System.Drawing.Point(38, 3776);
            this.groupBox99.Name = "groupBox99";
            this.groupBox99.Size = new System.Drawing.Size(664, 762);
            this.groupBox99.TabIndex = 72;
            this.groupBox99.TabStop = false;
            // 
            // groupBox102
            // 
            this.groupBox102.Controls.Add(this.gbh8211zygnfjdsnzsj);
            this.groupBox102.Controls.Add(this.gbh8212zygnfjwhjggsxn);
            this.groupBox102.Controls.Add(this.gbh8213zszdkz);
            this.groupBox102.Controls.Add(this.gbh426wcwzy);
            this.groupBox102.Controls.Add(this.label103);
            this.groupBox102.Controls.Add(this.label104);
            this.groupBox102.Controls.Add(this.label105);
            this.groupBox102.Controls.Add(this.label106);
            this.groupBox102.Location = new System.Drawing.Point(97, 601);
            this.groupBox102.Name = "groupBox102";
            this.groupBox102.Size = new System.Drawing.Size(536, 156);
            this.groupBox102.TabIndex = 67;
            this.groupBox102.TabStop = false;
            // 
            // gbh8211zygnfjdsnzsj
            // 
            this.gbh8211zygnfjdsnzsj.Controls.Add(this.radioButton203);
            this.gbh8211zygnfjdsnzsj.Controls.Add(this.radioButton204);
            this.gbh8211zygnfjdsnzsj.Location = new System.Drawing.Point(408, 45);
            this.gbh8211zygnfjdsnzsj.Name = "gbh8211zygnfjdsnzsj";
            this.gbh8211zygnfjdsnzsj.Size = new System.Drawing.Size(122, 36);
            this.gbh8211zygnfjdsnzsj.TabIndex = 64;
            this.gbh8211zygnfjdsnzsj.TabStop = false;
            // 
            // radioButton203
            // 
            this.radioButton203.AutoSize = true;
            this.radioButton203.Location = new System.Drawing.Point(54, 15);
            this.radioButton203.Name = "radioButton203";
            this.radioButton203.Size = new System.Drawing.Size(59, 16);
            this.radioButton203.TabIndex = 54;
            this.radioButton203.TabStop = true;
            this.radioButton203.Text = "不达标";
            this.radioButton203.UseVisualStyleBackColor = true;
            // 
            // radioButton204
            // 
            this.radioButton204.AutoSize = true;
            this.radioButton204.Location = new System.Drawing.Point(5, 15);
            this.radioButton204.Name = "radioButton204";
            this.radioButton204.Size = new System.Drawing.Size(47, 16);
            this.radioButton204.TabIndex = 53;
            this.radioButton204.TabStop = true;
            this.radioButton204.Text = "达标";
            this.radioButton204.UseVisualStyleBackColor = true;
            // 
            // gbh8212zygnfjwhjggsxn
            // 
            this.gbh8212zygnfjwhjggsxn.Controls.Add(this.radioButton205);
            this.gbh8212zygnfjwhjggsxn.Controls.Add(this.radioButton206);
            this.gbh8212zygnfjwhjggsxn.Location = new System.Drawing.Point(408, 81);
            this.gbh8212zygnfjwhjggsxn.Name = "gbh8212zygnfjwhjggsxn";
            this.gbh8212zygnfjwhjggsxn.Size = new System.Drawing.Size(122, 36);
            this.gbh8212zygnfjwhjggsxn.TabIndex = 64;
            this.gbh8212zygnfjwhjggsxn.TabStop = false;
            // 
            // radioButton205
            // 
            this.radioButton205.AutoSize = true;
            this.radioButton205.Location = new System.Drawing.Point(54, 15);
            this.radioButton205.Name = "radioButton205";
            this.radioButton205.Size = new System.Drawing.Size(59, 16);
            this.radioButton205.TabIndex = 54;
            this.radioButton205.TabStop = true;
            this.radioButton205.Text = "不达标";
            this.radioButton205.UseVisualStyleBackColor = true;
            // 
            // radioButton206
            // 
            this.radioButton206.AutoSize = true;
            this.radioButton206.Location = new System.Drawing.Point(5, 15);
            this.radioButton206.Name = "radioButton206";
            this.radioButton206.Size = new System.Drawing.Size(47, 16);
            this.radioButton206.TabIndex = 53;
            this.radioButton206.TabStop = true;
            this.radioButton206.Text = "达标";
            this.radioButton206.UseVisualStyleBackColor = true;
            // 
            // gbh8213zszdkz
            // 
            this.gbh8213zszdkz.Controls.Add(this.radioButton207);
            this.gbh8213zszdkz.Controls.Add(this.radioButton208);
            this.gbh8213zszdkz.Location = new System.Drawing.Point(408, 118);
            this.gbh8213zszdkz.Name = "gbh8213zszdkz";
            this.gbh8213zszdkz.Size = new System.Drawing.Size(122, 36);
            this.gbh8213zszdkz.TabIndex = 68;
            this.gbh8213zszdkz.TabStop = false;
            // 
            // radioButton207
            // 
            this.radioButton207.AutoSize = true;
            this.radioButton207.Location = new System.Drawing.Point(54, 15);
            this.radioButton207.Name = "radioButton207";
            this.radioButton207.Size = new System.Drawing.Size(59, 16);
            this.radioButton207.TabIndex = 54;
            this.radioButton207.TabStop = true;
            this.radioButton207.Text = "不达标";
            this.radioButton207.UseVisualStyleBackColor = true;
            // 
            // radioButton208
            // 
            this.radioButton208.AutoSize = true;
            this.radioButton208.Location = new System.Drawing.Point(5, 15);
            this.radioButton208.Name = "radioButton208";
            this.radioButton208.Size = new System.Drawing.Size(47, 16);
            this.radioButton208.TabIndex = 53;
            this.radioButton208.TabStop = true;
            this.radioButton208.Text = "达标";
            this.radioButton208.UseVisualStyleBackColor = true;
            // 
            // gbh426wcwzy
            // 
            this.gbh426wcwzy.Controls.Add(this.radioButton211);
            this.gbh426wcwzy.Controls.Add(this.radioButton212);
            this.gbh426wcwzy.Location = new System.Drawing.Point(408, 9);
            this.gbh426wcwzy.Name = "gbh426wcwzy";
            this.gbh426wcwzy.Size = new System.Drawing.Size(122, 36);
            this.gbh426wcwzy.TabIndex = 63;
            this.gbh426wcwzy.TabStop = false;
            // 
            // radioButton211
            // 
            this.radioButton211.AutoSize = true;
            this.radioButton211.Location = new System.Drawing.Point(54, 15);
            this.radioButton211.Name = "radioButton211";
            this.radioButton211.Size = new System.Drawing.Size(59, 16);
            this.radioButton211.TabIndex = 54;
            this.radioButton211.TabStop = true;
            this.radioButton211.Text = "不达标";
            this.radioButton211.UseVisualStyleBackColor = true;
            // 
            // radioButton212
            // 
            this.radioButton212.AutoSize = true;
            this.radioButton212.Location = new System.Drawing.Point(5, 15);
            this.radioButton212.Name = "radioButton212";
            this.radioButton212.Size = new System.Drawing.Size(47, 16);
            this.radioButton212.TabIndex = 53;
            this.radioButton212.TabStop = true;
            this.radioButton212.Text = "达标";
            this.radioButton212.UseVisualStyleBackColor = true;
            // 
            // label103
            // 
            this.label103.AutoSize = true;
            this.label103.Location = new System.Drawing.Point(5, 93);
            this.label103.Name = "label103";
            this.label103.Size = new System.Drawing.Size(239, 12);
            this.label103.TabIndex = 19;
            this.label103.Text = "8.2.12【J】主要功能房间围护结构隔声性能";
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(5, 130);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(323, 12);
            this.label104.TabIndex = 65;
            this.label104.Text = "8.2.13【J/S/D/T】噪声、振动控制，同层排水或新型降噪管";
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Location = new System.Drawing.Point(5, 57);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(215, 12);
            this.label105.TabIndex = 18;
            this.label105.Text = "8.2.11【J】主要功能房间的室内噪声级";
            // 
            // label106
            // 
            this.label106.AutoSize = true;
            this.label106.Location = new System.Drawing.Point(5, 21);
            this.label106.Name = "label106";
            this.label106.Size = new System.Drawing.Size(125, 12);
            this.label106.TabIndex = 17;
            this.label106.Text = "4.2.6【J】外窗外遮阳";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Font = new System.Drawing.Font("宋体", 13F);
            this.label107.Location = new System.Drawing.Point(14, 672);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(62, 18);
            this.label107.TabIndex = 66;
            this.label107.Text = "可选项";
            // 
            // groupBox108
            // 
            this.groupBox108.Controls.Add(this.gbh828dxckdyyhtndjk);
            this.groupBox108.Controls.Add(this.gbh639zygnqyqlzz);
            this.groupBox108.Controls.Add(this.gbh827snbssxgkz);
            this.groupBox108.Controls.Add(this.label130);
            this.groupBox108.Controls.Add(this.gbh826snghjjcdb);
            this.groupBox108.Controls.Add(this.label131);
            this.groupBox108.Controls.Add(this.gbh635xjyjtfhqcs);
            this.groupBox108.Controls.Add(this.gbh637cftf);
            this.groupBox108.Controls.Add(this.gbh824jzjjmwsj);
            this.groupBox108.Controls.Add(this.label108);
            this.groupBox108.Controls.Add(this.label109);
            this.groupBox108.Controls.Add(this.label110);
            this.groupBox108.Controls.Add(this.label111);
            this.groupBox108.Controls.Add(this.gbh634xxkqqlzz);
            this.groupBox108.Controls.Add(this.label113);
            this.groupBox108.Controls.Add(this.label115);
            this.groupBox108.Location = new System.Drawing.Point(97, 284);
            this.groupBox108.Name = "groupBox108";
            this.groupBox108.Size = new System.Drawing.Size(536, 311);
            this.groupBox108.TabIndex = 65;
            this.groupBox108.TabStop = false;
            // 
            // gbh828dxckdyyhtndjk
            // 
            this.gbh828dxckdyyhtndjk.Controls.Add(this.radioButton249);
            this.gbh828dxckdyyhtndjk.Controls.Add(this.radioButton250);
            this.gbh828dxckdyyhtndjk.Controls.Add(this.radioButton251);
            this.gbh828dxckdyyhtndjk.Location = new System.Drawing.Point(336, 266);
            this.gbh828dxckdyyhtndjk.Name = "gbh828dxckdyyhtndjk";
            this.gbh828dxckdyyhtndjk.Size = new System.Drawing.Size(194, 36);
            this.gbh828dxckdyyhtndjk.TabIndex = 64;
            this.gbh828dxckdyyhtndjk.TabStop = false;
            // 
            // radioButton249
            // 
            this.radioButton249.AutoSize = true;
            this.radioButton249.Location = new System.Drawing.Point(129, 14);
            this.radioButton249.Name = "radioButton249";
            this.radioButton249.Size = new System.Drawing.Size(59, 16);
            this.radioButton249.TabIndex = 55;
            this.radioButton249.TabStop = true;
            this.radioButton249.Text = "不适用";
            this.radioButton249.UseVisualStyleBackColor = true;
            // 
            // radioButton250
            // 
            this.radioButton250.AutoSize = true;
            this.radioButton250.Location = new System.Drawing.Point(61, 14);
            this.radioButton250.Name = "radioButton250";
            this.radioButton250.Size = new System.Drawing.Size(59, 16);
            this.radioButton250.TabIndex = 54;
            this.radioButton250.TabStop = true;
            this.radioButton250.Text = "不达标";
            this.radioButton250.UseVisualStyleBackColor = true;
            // 
            // radioButton251
            // 
            this.radioButton251.AutoSize = true;
            this.radioButton251.Location = new System.Drawing.Point(5, 14);
            this.radioButton251.Name = "radioButton251";
            this.radioButton251.Size = new System.Drawing.Size(47, 16);
            this.radioButton251.TabIndex = 53;
            this.radioButton251.TabStop = true;
            this.radioButton251.Text = "达标";
            this.radioButton251.UseVisualStyleBackColor = true;
            // 
            // gbh639zygnqyqlzz
            // 
            this.gbh639zygnqyqlzz.Controls.Add(this.radioButton213);
            this.gbh639zygnqyqlzz.Controls.Add(this.radioButton214);
            this.gbh639zygnqyqlzz.Controls.Add(this.radioButton215);
            this.gbh639zygnqyqlzz.Location = new System.Drawing.Point(336, 119);
            this.gbh639zygnqyqlzz.Name = "gbh639zygnqyqlzz";
            this.gbh639zygnqyqlzz.Size = new System.Drawing.Size(194, 36);
            this.gbh639zygnqyqlzz.TabIndex = 59;
            this.gbh639zygnqyqlzz.TabStop = false;
            // 
            // radioButton213
            // 
            this.radioButton213.AutoSize = true;
            this.radioButton213.Location = new System.Drawing.Point(129, 14);
            this.radioButton213.Name = "radioButton213";
            this.radioButton213.Size = new System.Drawing.Size(59, 16);
            this.radioButton213.TabIndex = 55;
            this.radioButton213.TabStop = true;
            this.radioButton213.Text = "不适用";
            this.radioButton213.UseVisualStyleBackColor = true;
            // 
            // radioButton214
            // 
            this.radioButton214.AutoSize = true;
            this.radioButton214.Location = new System.Drawing.Point(61, 14);
            this.radioButton214.Name = "radioButton214";
            this.radioButton214.Size = new System.Drawing.Size(59, 16);
            this.radioButton214.TabIndex = 54;
            this.radioButton214.TabStop = true;
            this.radioButton214.Text = "不达标";
            this.radioButton214.UseVisualStyleBackColor = true;
            // 
            // radioButton215
            // 
            this.radioButton215.AutoSize = true;
            this.radioButton215.Location = new System.Drawing.Point(5, 14);
            this.radioButton215.Name = "radioButton215";
            this.radioButton215.Size = new System.Drawing.Size(47, 16);
            this.radioButton215.TabIndex = 53;
            this.radioButton215.TabStop = true;
            this.radioButton215.Text = "达标";
            this.radioButton215.UseVisualStyleBackColor = true;
            // 
            // gbh827snbssxgkz
            // 
            this.gbh827snbssxgkz.Controls.Add(this.radioButton252);
            this.gbh827snbssxgkz.Controls.Add(this.radioButton253);
            this.gbh827snbssxgkz.Controls.Add(this.radioButton254);
            this.gbh827snbssxgkz.Location = new System.Drawing.Point(336, 229);
            this.gbh827snbssxgkz.Name = "gbh827snbssxgkz";
            this.gbh827snbssxgkz.Size = new System.Drawing.Size(194, 36);
            this.gbh827snbssxgkz.TabIndex = 63;
            this.gbh827snbssxgkz.TabStop = false;
            // 
            // radioButton252
            // 
            this.radioButton252.AutoSize = true;
            this.radioButton252.Location = new System.Drawing.Point(129, 14);
            this.radioButton252.Name = "radioButton252";
            this.radioButton252.Size = new System.Drawing.Size(59, 16);
            this.radioButton252.TabIndex = 55;
            this.radioButton252.TabStop = true;
            this.radioButton252.Text = "不适用";
            this.radioButton252.UseVisualStyleBackColor = true;
            // 
            // radioButton253
            // 
            this.radioButton253.AutoSize = true;
            this.radioButton253.Location = new System.Drawing.Point(61, 14);
            this.radioButton253.Name = "radioButton253";
            this.radioButton253.Size = new System.Drawing.Size(59, 16);
            this.radioButton253.TabIndex = 54;
            this.radioButton253.TabStop = true;
            this.radioButton253.Text = "不达标";
            this.radioButton253.UseVisualStyleBackColor = true;
            // 
            // radioButton254
            // 
            this.radioButton254.AutoSize = true;
            this.radioButton254.Location = new System.Drawing.Point(5, 14);
            this.radioButton254.Name = "radioButton254";
            this.radioButton254.Size = new System.Drawing.Size(47, 16);
            this.radioButton254.TabIndex = 53;
            this.radioButton254.TabStop = true;
            this.radioButton254.Text = "达标";
            this.radioButton254.UseVisualStyleBackColor = true;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(5, 278);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(221, 12);
            this.label130.TabIndex = 65;
            this.label130.Text = "8.2.8【T】地下车库的一氧化碳浓度监控";
            // 
            // gbh826snghjjcdb
            // 
            this.gbh826snghjjcdb.Controls.Add(this.radioButton216);
            this.gbh826snghjjcdb.Controls.Add(this.radioButton217);
            this.gbh826snghjjcdb.Controls.Add(this.radioButton218);
            this.gbh826snghjjcdb.Location = new System.Drawing.Point(336, 193);
            this.gbh826snghjjcdb.Name = "gbh826snghjjcdb";
            this.gbh826snghjjcdb.Size = new System.Drawing.Size(194, 36);
            this.gbh826snghjjcdb.TabIndex = 61;
            this.gbh826snghjjcdb.TabStop = false;
            // 
            // radioButton216
            // 
            this.radioButton216.AutoSize = true;
            this.radioButton216.Location = new System.Drawing.Point(129, 14);
            this.radioButton216.Name = "radioButton216";
            this.radioButton216.Size = new System.Drawing.Size(59, 16);
            this.radioButton216.TabIndex = 55;
            this.radioButton216.TabStop = true;
            this.radioButton216.Text = "不适用";
            this.radioButton216.UseVisualStyleBackColor = true;
            // 
            // radioButton217
            // 
            this.radioButton217.AutoSize = true;
            this.radioButton217.Location = new System.Drawing.Point(61, 14);
            this.radioButton217.Name = "radioButton217";
            this.radioButton217.Size = new System.Drawing.Size(59, 16);
            this.radioButton217.TabIndex = 54;
            this.radioButton217.TabStop = true;
            this.radioButton217.Text = "不达标";
            this.radioButton217.UseVisualStyleBackColor = true;
            // 
            // radioButton218
            // 
            this.radioButton218.AutoSize = true;
            this.radioButton218.Location = new System.Drawing.Point(5, 14);
            this.radioButton218.Name = "radioButton218";
            this.radioButton218.Size = new System.Drawing.Size(47, 16);
            this.radioButton218.TabIndex = 53;
            this.radioButton218.TabStop = true;
            this.radioButton218.Text = "达标";
            this.radioButton218.UseVisualStyleBackColor = true;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(5, 241);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(173, 12);
            this.label131.TabIndex = 62;
            this.label131.Text = "8.2.7【J】室内不舒适眩光控制";
            // 
            // gbh635xjyjtfhqcs
            // 
            this.gbh635xjyjtfhqcs.Controls.Add(this.radioButton219);
            this.gbh635xjyjtfhqcs.Controls.Add(this.radioButton220);
            this.gbh635xjyjtfhqcs.Controls.Add(this.radioButton221);
            this.gbh635xjyjtfhqcs.Location = new System.Drawing.Point(336, 45);
            this.gbh635xjyjtfhqcs.Name = "gbh635xjyjtfhqcs";
            this.gbh635xjyjtfhqcs.Size = new System.Drawing.Size(194, 36);
            this.gbh635xjyjtfhqcs.TabIndex = 57;
            this.gbh635xjyjtfhqcs.TabStop = false;
            // 
            // radioButton219
            // 
            this.radioButton219.AutoSize = true;
            this.radioButton219.Location = new System.Drawing.Point(129, 14);
            this.radioButton219.Name = "radioButton219";
            this.radioButton219.Size = new System.Drawing.Size(59, 16);
            this.radioButton219.TabIndex = 55;
            this.radioButton219.TabStop = true;
            this.radioButton219.Text = "不适用";
            this.radioButton219.UseVisualStyleBackColor = true;
            // 
            // radioButton220
            // 
            this.radioButton220.AutoSize = true;
            this.radioButton220.Location = new System.Drawing.Point(61, 14);
            this.radioButton220.Name = "radioButton220";
            this.radioButton220.Size = new System.Drawing.Size(59, 16);
            this.radioButton220.TabIndex = 54;
            this.radioButton220.TabStop = true;
            this.radioButton220.Text = "不达标";
            this.radioButton220.UseVisualStyleBackColor = true;
            // 
            // radioButton221
            // 
            this.radioButton221.AutoSize = true;
            this.radioButton221.Location = new System.Drawing.Point(5, 14);
            this.radioButton221.Name = "radioButton221";
            this.radioButton221.Size = new System.Drawing.Size(47, 16);
            this.radioButton221.TabIndex = 53;
            this.radioButton221.TabStop = true;
            this.radioButton221.Text = "达标";
            this.radioButton221.UseVisualStyleBackColor = true;
            // 
            // gbh637cftf
            // 
            this.gbh637cftf.Controls.Add(this.radioButton222);
            this.gbh637cftf.Controls.Add(this.radioButton223);
            this.gbh637cftf.Controls.Add(this.radioButton224);
            this.gbh637cftf.Location = new System.Drawing.Point(336, 82);
            this.gbh637cftf.Name = "gbh637cftf";
            this.gbh637cftf.Size = new System.Drawing.Size(194, 36);
            this.gbh637cftf.TabIndex = 58;
            this.gbh637cftf.TabStop = false;
            // 
            // radioButton222
            // 
            this.radioButton222.AutoSize = true;
            this.radioButton222.Location = new System.Drawing.Point(129, 14);
            this.radioButton222.Name = "radioButton222";
            this.radioButton222.Size = new System.Drawing.Size(59, 16);
            this.radioButton222.TabIndex = 55;
            this.radioButton222.TabStop = true;
            this.radioButton222.Text = "不适用";
            this.radioButton222.UseVisualStyleBackColor = true;
            // 
            // radioButton223
            // 
            this.radioButton223.AutoSize = true;
            this.radioButton223.Location = new System.Drawing.Point(61, 14);
            this.radioButton223.Name = "radioButton223";
            this.radioButton223.Size = new System.Drawing.Size(59, 16);
            this.radioButton223.TabIndex = 54;
            this.radioButton223.TabStop = true;
            this.radioButton223.Text = "不达标";
            this.radioButton223.UseVisualStyleBackColor = true;
            // 
            // radioButton224
            // 
            this.radioButton224.AutoSize = true;
            this.radioButton224.Location = new System.Drawing.Point(5, 14);
            this.radioButton224.Name = "radioButton224";
            this.radioButton224.Size = new System.Drawing.Size(47, 16);
            this.radioButton224.TabIndex = 53;
            this.radioButton224.TabStop = true;
            this.radioButton224.Text = "达标";
            this.radioButton224.UseVisualStyleBackColor = true;
            // 
            // gbh824jzjjmwsj
            // 
            this.gbh824jzjjmwsj.Controls.Add(this.radioButton225);
            this.gbh824jzjjmwsj.Controls.Add(this.radioButton226);
            this.gbh824jzjjmwsj.Controls.Add(this.radioButton227);
            this.gbh824jzjjmwsj.Location = new System.Drawing.Point(336, 156);
            this.gbh824jzjjmwsj.Name = "gbh824jzjjmwsj";
            this.gbh824jzjjmwsj.Size = new System.Drawing.Size(194, 36);
            this.gbh824jzjjmwsj.TabIndex = 60;
            this.gbh824jzjjmwsj.TabStop = false;
            // 
            // radioButton225
            // 
            this.radioButton225.AutoSize = true;
            this.radioButton225.Location = new System.Drawing.Point(129, 14);
            this.radioButton225.Name = "radioButton225";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
