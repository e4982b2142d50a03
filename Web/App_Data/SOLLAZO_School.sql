-- SOLLAZO_School: the tables the code uses and the seed rows it needs to start.
-- Plain T-SQL, one statement per ';'. The SQL Server stand-in (stubs/SqlServer) creates the
-- database from this file. N25_Basic_Log lives in SOLLAZO_Log.sql.
-- Keys: identity where the code's inserts leave the key out, plain int where the code computes it.

CREATE TABLE N25_Basic_ArcType (
  ArcTypId int identity(1,1) primary key,
  ArcTypName nvarchar(200) NULL,
  ArcTerId int NULL
);

CREATE TABLE N25_Basic_Class (
  ClaId int identity(1,1) primary key,
  ClaGraId int NULL,
  ClaName nvarchar(200) NULL,
  ClaDate datetime NULL,
  ClaCode nvarchar(50) NULL,
  ClaSort int NULL default 0
);

CREATE TABLE N25_Basic_Course (
  CouId int identity(1,1) primary key,
  CouName nvarchar(200) NULL
);

CREATE TABLE N25_Basic_CourseChi (
  ChiTerId int NULL,
  ChiGraId int NULL,
  ChiCouId int NULL
);

CREATE TABLE N25_Basic_Department (
  DepId int identity(1,1) primary key,
  DepName nvarchar(200) NULL,
  DepDate datetime NULL
);

CREATE TABLE N25_Basic_Grade (
  GraId int identity(1,1) primary key,
  GraName nvarchar(200) NULL,
  GraDate datetime NULL,
  GraSort int NULL default 0
);

CREATE TABLE N25_Basic_Term (
  TerId int identity(1,1) primary key,
  TerNow int NULL,
  TerYeaId int NULL,
  TerName nvarchar(200) NULL
);

CREATE TABLE N25_Basic_Year (
  YeaId int identity(1,1) primary key,
  YeaName nvarchar(200) NULL,
  YeaDate datetime NULL,
  YeaSort int NULL default 0,
  YeaIsLock int NULL
);

CREATE TABLE N25_Student_Basic (
  StuId int primary key,
  StuPwd nvarchar(200) NULL,
  StuItemNo nvarchar(200) NULL,
  StuName nvarchar(200) NULL,
  StuFirstName nvarchar(200) NULL,
  StuSex nvarchar(200) NULL,
  StuNative nvarchar(200) NULL,
  StuRegion nvarchar(200) NULL,
  StuFamilyAddress nvarchar(max) NULL,
  StuIdentity nvarchar(200) NULL,
  StuSchool nvarchar(200) NULL,
  StuInSchoolYear nvarchar(200) NULL,
  StuCountry nvarchar(200) NULL,
  Stu_QiaoBao nvarchar(200) NULL,
  Stu_Edu_dep nvarchar(200) NULL,
  Stu_JianLi nvarchar(max) NULL,
  Stu_IsGuer nvarchar(200) NULL,
  Stu_IsCanJi nvarchar(200) NULL,
  Stu_InSchool nvarchar(200) NULL,
  Stu_LiuShou nvarchar(200) NULL,
  StuStatus nvarchar(200) NULL,
  StuNo nvarchar(200) NULL,
  StuBirthDate datetime NULL,
  StuTel nvarchar(200) NULL,
  StuPolitical nvarchar(200) NULL,
  StuSpecialty nvarchar(max) NULL,
  StuPosition nvarchar(200) NULL,
  StuHonor nvarchar(max) NULL,
  StuPhoto nvarchar(200) NULL,
  StuDate datetime NULL,
  StuFromSchool nvarchar(200) NULL,
  StuRemark nvarchar(max) NULL
);

CREATE TABLE N25_Student_Change (
  ChaStuId int NULL,
  ChaTerId int NULL,
  ChaClaId int NULL
);

CREATE TABLE N25_Student_Family (
  FamStuId int NULL,
  FamName nvarchar(200) NULL,
  FamAppellation nvarchar(200) NULL,
  FamAge int NULL,
  FamPolitical nvarchar(200) NULL,
  FamDetails nvarchar(max) NULL,
  FamTel nvarchar(200) NULL
);

CREATE TABLE N25_Student_Parents (
  ParId int identity(1,1) primary key,
  ParStuId int NULL,
  ParItemNo nvarchar(200) NULL,
  ParPwd nvarchar(200) NULL,
  ParName nvarchar(200) NULL,
  ParSex nvarchar(200) NULL,
  ParTel nvarchar(200) NULL,
  ParAddress nvarchar(200) NULL,
  ParRemark nvarchar(max) NULL
);

-- PinManId: the rater's name (N25_Student_Pin_add_admin writes and compares it).
CREATE TABLE N25_Student_Pin (
  PinId int identity(1,1) primary key,
  PinShow int NULL,
  PinTitle nvarchar(200) NULL,
  PinContext nvarchar(max) NULL,
  PinScore int NULL,
  PinDate datetime NULL,
  PinRecId int NULL,
  PinManId nvarchar(200) NULL,
  PinManType nvarchar(200) NULL
);

CREATE TABLE N25_Student_Rec (
  RecId int identity(1,1) primary key,
  Recfile nvarchar(max) NULL,
  RecCheck int NULL,
  RecTitle nvarchar(200) NULL,
  RecTerId int NULL,
  RecStuId int NULL,
  Rectype int NULL,
  RecDate datetime NULL,
  RecContext nvarchar(max) NULL,
  RecFCKImage nvarchar(max) NULL,
  RecClick int NULL
);

CREATE TABLE N25_Student_Resume (
  ResStuId int NULL,
  ResDate nvarchar(200) NULL,
  ResDate_1 nvarchar(200) NULL,
  ResDetails nvarchar(max) NULL
);

CREATE TABLE N25_Teachar_Basic (
  TeaId int primary key,
  TeaPwd nvarchar(200) NULL,
  TeaName nvarchar(200) NULL,
  TeaItemNo nvarchar(200) NULL,
  TeaDepId int NULL,
  TeaSex nvarchar(200) NULL,
  TeaBirthDate datetime NULL,
  TeaNational nvarchar(200) NULL,
  TeaNative nvarchar(200) NULL,
  TeaPolitical nvarchar(200) NULL,
  TeaJoinDate datetime NULL,
  TeaEducation nvarchar(200) NULL,
  TeaDegree nvarchar(200) NULL,
  TeaGraduationSchool nvarchar(200) NULL,
  TeaGraduationDate datetime NULL,
  TeaJoinWork datetime NULL,
  TeaInSchoolDate datetime NULL,
  TeaProTecPosi nvarchar(200) NULL,
  TeaIdCard nvarchar(200) NULL,
  TeaFamily nvarchar(max) NULL,
  TeaTel nvarchar(200) NULL,
  TeaPersonal nvarchar(max) NULL,
  TeaScientific nvarchar(max) NULL,
  TeaStatus nvarchar(200) NULL,
  TeaPhoto nvarchar(200) NULL,
  TeaDate datetime NULL,
  Tea_nicheng nvarchar(200) NULL,
  Tea_Englishname nvarchar(200) NULL,
  Tea_GangWeiid int NULL default 0,
  Tea_JueSeId int NULL default 0,
  Tea_photo nvarchar(200) NULL,
  Tea_Other nvarchar(max) NULL,
  Tea_XueLi nvarchar(200) NULL,
  Tea_Address nvarchar(200) NULL,
  Tea_YouBian nvarchar(200) NULL,
  Tea_type int NULL default 0
);

CREATE TABLE N25_Teachar_Renke (
  RenKeClaId int NULL,
  RenKeMainTeaId int NULL,
  RenKeTeaId int NULL,
  RenKeTerId int NULL
);

CREATE TABLE N25_User_Dep (
  Dep_id int identity(1,1) primary key,
  DepParentId int NULL,
  Dep_Name nvarchar(200) NULL,
  Dep_Order nvarchar(200) NULL,
  Dep_Detail nvarchar(max) NULL
);

CREATE TABLE N25_User_Email (
  Eid int identity(1,1) primary key,
  E_ReceiveId int NULL,
  E_Title nvarchar(200) NULL,
  E_Context nvarchar(max) NULL,
  E_DATE datetime NULL,
  E_SenderId int NULL,
  E_fujian nvarchar(max) NULL,
  E_Statice int NULL,
  E_islook int NULL
);

CREATE TABLE N25_User_EmaType (
  Ema_id int identity(1,1) primary key,
  Ema_userid int NULL,
  Ema_Name nvarchar(200) NULL,
  EmaParentId int NULL
);

CREATE TABLE N25_User_GangWei (
  GwID int identity(1,1) primary key,
  GwParentId int NULL,
  Gw_Name nvarchar(200) NULL,
  Gw_Order nvarchar(200) NULL,
  Gw_Detail nvarchar(max) NULL
);

CREATE TABLE N25_User_Txl (
  Txl_Id int identity(1,1) primary key,
  Txl_type int NULL,
  Txl_userid int NULL,
  Txl_date datetime NULL,
  Txl_detail nvarchar(max) NULL
);

CREATE TABLE N25_Dep_Manage (
  Dep_mainid int NULL,
  Dep_Id int NULL,
  Dep_partid int NULL,
  Dep_page int NULL,
  Dep_action nvarchar(200) NULL
);

CREATE TABLE N25_Role (
  RoleId int primary key,
  RoleName nvarchar(200) NULL,
  RoleDetail nvarchar(max) NULL,
  Rol_sort nvarchar(200) NULL
);

CREATE TABLE N25_Role_Manage (
  RoleID int NULL,
  zoorid int NULL,
  partid int NULL,
  menuID int NULL,
  rol_action nvarchar(200) NULL
);

CREATE TABLE N25_User_Manage (
  user_mainid int NULL,
  user_partid int NULL,
  user_page int NULL,
  user_action nvarchar(200) NULL,
  user_zuid nvarchar(200) NULL,
  user_teaid int NULL
);

CREATE TABLE quanxian (
  menuID int primary key,
  menuName nvarchar(200) NULL,
  menuUrl nvarchar(200) NULL,
  men_title nvarchar(200) NULL,
  menuParentID int NULL,
  page nvarchar(1000) NULL,
  menubutton nvarchar(200) NULL
);

CREATE TABLE N25_Test_Dep_SQ (
  D_Id int identity(1,1) primary key,
  D_TstId int NULL,
  D_DepId int NULL,
  D_type int NULL
);

CREATE TABLE N25_Test_Gw_SQ (
  G_Id int identity(1,1) primary key,
  G_TstId int NULL,
  G_GwId int NULL,
  G_type int NULL
);

CREATE TABLE N25_Test_Person_SQ (
  P_id int identity(1,1) primary key,
  P_type int NULL,
  P_TstId int NULL,
  P_TeaId int NULL
);

CREATE TABLE N25_Test_PJ_SQ (
  Pj_Id int identity(1,1) primary key,
  Pj_TstId int NULL,
  Pj_TeaId int NULL
);

-- Ans_cishu (and Exa_Cishu of tbl_User_Exam) hold the exam key Exm_<attempt>_... that tbl_mytest makes: text.
CREATE TABLE N25_user_Answer (
  Ans_id int identity(1,1) primary key,
  Ans_User_id int NULL,
  Ans_PlanId int NULL,
  Ans_cishu nvarchar(200) NULL,
  Ans_static float NULL,
  Ans_Ping nvarchar(max) NULL,
  Ans_Topid int NULL,
  Ans_answer nvarchar(max) NULL,
  Ans_PaperId int NULL,
  Ans_Order nvarchar(200) NULL,
  Ans_tid int NULL,
  Ans_begintime datetime NULL,
  Ans_endtime datetime NULL
);

-- Pra_cishu (and Exa_Cishu of tbl_User_Practice) hold the practice key Exm_<attempt>_... that tbl_myPractice makes: text.
CREATE TABLE N25_user_Practice (
  pp_id int identity(1,1) primary key,
  Pra_User_id int NULL,
  Pra_PlanId int NULL,
  Pra_cishu nvarchar(200) NULL,
  Pra_static float NULL,
  Pra_answer nvarchar(max) NULL,
  Pra_Topid int NULL,
  Pra_Order nvarchar(200) NULL,
  Pra_PaperId int NULL,
  Pra_tid int NULL,
  Pra_begintime datetime NULL,
  Pra_endtime datetime NULL,
  Pra_Ping nvarchar(max) NULL
);

CREATE TABLE Sub_Choice (
  SubCho_id int identity(1,1) primary key,
  SubCho_Topic_id int NULL,
  SubCho_spareAnswers_no nvarchar(200) NULL,
  SubCho_Answer_Content nvarchar(max) NULL,
  SubCho_IsTrueAnswer nvarchar(max) NULL
);

CREATE TABLE Sub_Paper_Choice (
  SpC_id int identity(1,1) primary key,
  SpC_spareAnswer_no nvarchar(200) NULL,
  SpC_Answer_Content nvarchar(max) NULL,
  SpC_IsTrueAnswer nvarchar(max) NULL,
  SpC_topic_id int NULL
);

CREATE TABLE tb_Knowledge (
  KId int identity(1,1) primary key,
  KidParentID int NULL,
  K_Name nvarchar(200) NULL,
  K_Order nvarchar(200) NULL,
  K_Detail nvarchar(max) NULL
);

CREATE TABLE tbl_chapter (
  Cha_Id int identity(1,1) primary key,
  Chapter_no nvarchar(200) NULL,
  Chapter_name nvarchar(200) NULL,
  Cha_Sub_id int NULL,
  Cha_CreateTime datetime NULL,
  Cha_State nvarchar(200) NULL
);

CREATE TABLE tbl_DoExam (
  DEx_id int identity(1,1) primary key,
  DEx_Sub_id int NULL,
  DEx_Examiee_Answ nvarchar(max) NULL,
  DEx_Examiee_id int NULL,
  DEx_ReadPep_id int NULL,
  DEx_Mark int NULL,
  DEx_SubSta nvarchar(200) NULL,
  DEx_SubType nvarchar(200) NULL
);

CREATE TABLE tbl_DoExam_fillEmpDo (
  DEF_id int identity(1,1) primary key,
  DEF_doExam_id int NULL,
  DEF_FillEmp_Answ nvarchar(max) NULL
);

CREATE TABLE tbl_doExam_RcheckP (
  Rec_id int identity(1,1) primary key,
  Rec_DoExam_id int NULL,
  Rec_rCheckPep_id int NULL,
  Rec_Mark int NULL
);

CREATE TABLE tbl_doExamR (
  DER_id int identity(1,1) primary key,
  DER_Exam_id int NULL,
  DER_Sub_Num int NULL
);

CREATE TABLE tbl_doExamR_StuMark (
  DEM_id int identity(1,1) primary key,
  DEM_doExam_id int NULL,
  DEM_Examiee_id int NULL,
  DEM_Mark int NULL
);

CREATE TABLE tbl_exam (
  Exam_id int identity(1,1) primary key,
  Exam_no nvarchar(200) NULL,
  Exam_name nvarchar(200) NULL,
  Exam_start datetime NULL,
  Exam_time int NULL,
  Exam_place nvarchar(50) NULL,
  Exam_paper_id int NULL,
  Exam_Manager nvarchar(200) NULL,
  Exam_State nvarchar(200) NULL,
  Exam_Other nvarchar(max) NULL
);

CREATE TABLE tbl_Exam_Class (
  Exc_id int identity(1,1) primary key,
  Exc_claid int NULL,
  Exc_Examid int NULL
);

CREATE TABLE tbl_fill (
  TbFil_id int identity(1,1) primary key,
  TbFil_Blank_order nvarchar(200) NULL,
  TbFil_TrueAnswer nvarchar(max) NULL,
  TbFil_topic_id int NULL
);

CREATE TABLE tbl_MoBan (
  tbl_Mbid int identity(1,1) primary key,
  tbl_Mbname nvarchar(200) NULL,
  tbl_val int NULL,
  tbl_state nvarchar(200) NULL
);

CREATE TABLE tbl_paper (
  Pap_id int identity(1,1) primary key,
  Paper_name nvarchar(200) NULL,
  Pap_chuti nvarchar(200) NULL,
  Paper_no nvarchar(200) NULL,
  Pap_type nvarchar(200) NULL,
  Pap_Topic_easy int NULL,
  Pap_Topic_medium int NULL,
  Pap_Topic_difficult int NULL,
  Pap_state nvarchar(200) NULL,
  Pap_CreatTime datetime NULL,
  Pap_Detail nvarchar(max) NULL,
  Paper_allscores int NULL,
  Paper_leibie int NULL
);

CREATE TABLE tbl_paper_ChooseTopic (
  Gid int identity(1,1) primary key,
  Gpid int NULL,
  Gtid int NULL,
  Gorder int NULL,
  Gtopid int NULL,
  Gstate nvarchar(200) NULL,
  Gno int NULL default 0
);

CREATE TABLE tbl_paper_fill (
  Tpf_id int identity(1,1) primary key,
  Tpf_Blank_order int NULL,
  Tpf_TrueAnswer nvarchar(max) NULL,
  Tpf_topic_id int NULL
);

CREATE TABLE tbl_paper_GSChooseTopic (
  GStid int NULL,
  GSorder int NULL,
  GSpid int NULL,
  GStopid int NULL,
  GState nvarchar(200) NULL
);

CREATE TABLE tbl_paper_leibei (
  Lid int identity(1,1) primary key,
  LidParentId int NULL,
  Lid_name nvarchar(200) NULL,
  Lid_Order nvarchar(200) NULL,
  Lid_Detail nvarchar(max) NULL
);

CREATE TABLE tbl_paper_make (
  Tid int identity(1,1) primary key,
  Tid_Count int NULL,
  Tid_Score int NULL,
  TidPaperid int NULL,
  TidType int NULL,
  TidTitle nvarchar(200) NULL,
  Tid_sTitle nvarchar(200) NULL,
  Tid_xuhao nvarchar(200) NULL,
  Tid_Detail nvarchar(max) NULL,
  Tid_chouti nvarchar(200) NULL,
  Tid_easy int NULL,
  Tid_middle int NULL,
  Tid_high int NULL
);

CREATE TABLE tbl_paper_topic (
  Tpa_id int identity(1,1) primary key,
  Tpa_Pap_id nvarchar(200) NULL,
  Tpa_scores int NULL,
  Tpa_Cha_id int NULL,
  Tpa_context nvarchar(max) NULL,
  Tpa_Ask_Answer nvarchar(max) NULL,
  Tpa_tbl_name nvarchar(200) NULL,
  Tpa_State nvarchar(200) NULL,
  Tpa_Num int NULL,
  Tpa_Type nvarchar(200) NULL
);

CREATE TABLE tbl_paper_type (
  Paptypeid int identity(1,1) primary key,
  Paptypename nvarchar(200) NULL,
  Papstate nvarchar(200) NULL
);

CREATE TABLE tbl_Practice_order (
  Pra_Id int identity(1,1) primary key,
  Pra_type int NULL,
  Pra_name nvarchar(200) NULL,
  Pra_time int NULL,
  Pra_score int NULL,
  Pra_pass float NULL,
  Pra_papermoder nvarchar(200) NULL,
  Pra_papid int NULL,
  Pra_bk nvarchar(200) NULL,
  Pra_showanswer nvarchar(200) NULL
);

CREATE TABLE tbl_StuMark (
  Stm_id int identity(1,1) primary key,
  Stm_examiee_no int NULL,
  Stm_Mark int NULL
);

CREATE TABLE tbl_subject (
  Sub_id int identity(1,1) primary key,
  Subject_no nvarchar(200) NULL,
  Subject_name nvarchar(200) NULL,
  Sub_CreatTime datetime NULL,
  Sub_State nvarchar(200) NULL
);

CREATE TABLE tbl_test (
  Tst_Id int identity(1,1) primary key,
  Tst_type int NULL,
  Tst_name nvarchar(200) NULL,
  Tst_time int NULL,
  Tst_cishu int NULL,
  Tst_score int NULL,
  Tst_pass float NULL,
  Tst_timebegin datetime NULL,
  Tst_timeend datetime NULL,
  Tst_look nvarchar(200) NULL,
  Tst_papermoder nvarchar(200) NULL,
  Tst_papid int NULL,
  Tst_bk nvarchar(200) NULL,
  Tst_usercishu int NULL
);

CREATE TABLE tbl_Topic (
  Top_id int primary key,
  Topic_no nvarchar(200) NULL,
  Topic_type int NULL,
  Top_Cha_id int NULL,
  Top_Theme nvarchar(max) NULL,
  Top_Diffculty nvarchar(200) NULL,
  Top_score int NULL,
  Top_state nvarchar(200) NULL,
  Top_answer nvarchar(max) NULL,
  Top_tbl_name nvarchar(200) NULL,
  Top_KeyWord nvarchar(200) NULL
);

CREATE TABLE tbl_Topic_type (
  TypId int identity(1,1) primary key,
  Typ_name nvarchar(200) NULL,
  Typ_state nvarchar(200) NULL,
  Typ_val int NULL
);

CREATE TABLE tbl_User_Exam (
  Exa_answer nvarchar(max) NULL,
  Exa_static float NULL,
  Exa_User_id int NULL,
  Exa_Topid int NULL,
  Exa_PlanId int NULL,
  Exa_PaperId int NULL,
  Exa_Order nvarchar(200) NULL,
  Exa_tid int NULL,
  Exa_Cishu nvarchar(200) NULL,
  Exa_begintime datetime NULL
);

CREATE TABLE tbl_User_Practice (
  Exa_answer nvarchar(max) NULL,
  Exa_static float NULL,
  Exa_User_id int NULL,
  Exa_Topid int NULL,
  Exa_PlanId int NULL,
  Exa_PaperId int NULL,
  Exa_Order nvarchar(200) NULL,
  Exa_tid int NULL,
  Exa_Cishu nvarchar(200) NULL,
  Exa_begintime datetime NULL
);

CREATE TABLE N25_Basic_Preset_Config (
  Con_Id int identity(1,1) primary key,
  Con_TerId int NULL,
  Con_Grade int NULL,
  Con_BeginTime datetime NULL,
  Con_EndTime datetime NULL,
  Con_chk_days int NULL,
  Con_Score_Day datetime NULL
);

CREATE TABLE N25_Basic_Preset_stuchoose_Config (
  Con_Id int identity(1,1) primary key,
  Con_TerId int NULL,
  Con_Grade int NULL,
  Con_BeginTime datetime NULL,
  Con_EndTime datetime NULL,
  Con_AddDate datetime NULL
);

CREATE TABLE N25_Mental_Choose (
  ChoId int identity(1,1) primary key,
  ChoTopId int NULL,
  ChoName nvarchar(200) NULL,
  ChoScore int NULL,
  ChoSort int NULL
);

CREATE TABLE N25_Mental_Config (
  ConId int identity(1,1) primary key,
  ConTerId int NULL,
  ConTeaId int NULL,
  ConDate datetime NULL,
  ConTeaDep int NULL
);

CREATE TABLE N25_Mental_Point (
  PoiId int identity(1,1) primary key,
  PoiTerId int NULL,
  PoiStuId int NULL,
  PoiTabId int NULL,
  PoiTopId int NULL,
  PoiChoId int NULL,
  PoiAddDate datetime NULL,
  Poiusetime nvarchar(200) NULL
);

CREATE TABLE N25_Mental_Serch (
  SerId int identity(1,1) primary key,
  SerTerId int NULL,
  SerStuId int NULL,
  SerTabId int NULL,
  SerAddDate datetime NULL,
  Serusetime nvarchar(200) NULL
);

CREATE TABLE N25_Mental_Table (
  TabId int identity(1,1) primary key,
  TabName nvarchar(200) NULL,
  TabTime datetime NULL,
  TabSort int NULL,
  TabIntroduction nvarchar(max) NULL,
  Tabzhidaoyu nvarchar(max) NULL,
  Tabcktime int NULL default 0,
  Tabstatic nvarchar(200) NULL
);

CREATE TABLE N25_Mental_Topic (
  TopId int identity(1,1) primary key,
  TopTabId int NULL,
  TopName nvarchar(200) NULL,
  TopSort int NULL
);

CREATE TABLE N25_Mental_Reserve (
  ResId int identity(1,1) primary key,
  ResTerId int NULL,
  ResStuId int NULL,
  ResTeaId int NULL,
  ResDate datetime NULL,
  ResContent nvarchar(max) NULL,
  Rescheck int NULL
);

CREATE TABLE N25_Teachar_Agent (
  AgeId int identity(1,1) primary key,
  AgeTerId int NULL,
  AgeMonth int NULL,
  AgeTeaId int NULL,
  AgeDay int NULL,
  AgeWorkDetails nvarchar(max) NULL,
  AgeDate datetime NULL,
  AgeDepartment int NULL,
  AgeDepartmentmanager int NULL,
  AgeheadDepartment int NULL,
  Ageheadmaster int NULL,
  Agecheck int NULL
);

CREATE TABLE N25_Teachar_Copy (
  CopId int identity(1,1) primary key,
  CopTerId int NULL,
  CopClaId int NULL,
  CopCouId int NULL,
  CopItemNo nvarchar(200) NULL,
  CopContent nvarchar(max) NULL,
  CopTime datetime NULL,
  CopFromTeaId int NULL,
  CopChkTeaId int NULL,
  CopChkStutas int NULL,
  CopFromTeaIdDep int NULL,
  CopChkTeaIdDep int NULL,
  CopFile nvarchar(200) NULL
);

CREATE TABLE N25_Teachar_Director (
  DirId int identity(1,1) primary key,
  DirTerId int NULL,
  DirMonth int NULL,
  DirTeaId int NULL,
  DirChageDetails nvarchar(max) NULL,
  DirChageClass int NULL,
  DirChageDate datetime NULL,
  DirDepartment int NULL,
  DirDepartmentmanager int NULL,
  DirheadDepartment int NULL,
  Dirheadmaster int NULL,
  Dircheck int NULL
);

CREATE TABLE N25_Teachar_Listen (
  LisID int identity(1,1) primary key,
  LisTitle nvarchar(200) NULL,
  LisTerId int NULL,
  LisClaId int NULL,
  LisCouId int NULL,
  LisTeaId int NULL,
  ListActionType nvarchar(200) NULL,
  ListStyleBooks nvarchar(200) NULL,
  LisItemNo nvarchar(200) NULL,
  LisContent nvarchar(max) NULL,
  LisPurset nvarchar(max) NULL,
  LisAKey nvarchar(max) NULL,
  LisDifficulty nvarchar(max) NULL,
  LisDoubt nvarchar(max) NULL,
  LisRemark nvarchar(max) NULL,
  LisFromTeaId int NULL,
  LisChkTeaId int NULL,
  LisChkStutas int NULL,
  LisDate datetime NULL,
  LisTeaIdDep int NULL,
  LisFromTeaIdDep int NULL,
  LisChkTeaIdDep int NULL,
  LisFile nvarchar(200) NULL
);

CREATE TABLE N25_Teachar_Mentality (
  MenId int identity(1,1) primary key,
  MenTerId int NULL,
  MenMonth int NULL,
  MenTeaId int NULL,
  MenNumber int NULL,
  MenRemark nvarchar(max) NULL,
  MenDate datetime NULL,
  MenDepartment int NULL,
  MenDepartmentmanager int NULL,
  MenheadDepartment int NULL,
  Menheadmaster int NULL,
  Mencheck int NULL
);

CREATE TABLE N25_Traditional_Config (
  ConId int identity(1,1) primary key,
  ConTerId int NULL,
  ConBeginTime datetime NULL,
  ConEndTime datetime NULL
);

CREATE TABLE N25_Traditional_Stats (
  StaDate nvarchar(200) NULL,
  StaTerId int NULL,
  StaTotal float NULL,
  StaClaId int NULL,
  StaTotal_1 float NULL,
  StaTotal_2 float NULL,
  Pro1 float NULL,
  Pro2 float NULL,
  Pro3 float NULL,
  Pro4 float NULL
);

CREATE TABLE N25_Traditional_Table (
  TabId int primary key,
  TabName nvarchar(200) NULL,
  TabCheck int NULL
);

CREATE TABLE N25_Traditional_TeaManage (
  Tb_TabId int NULL,
  TbTerId int NULL,
  TbTeaId int NULL
);

CREATE TABLE TORLETOR_Basic_ArcType (
  ArcTypId int NULL,
  ArcTypName nvarchar(200) NULL,
  ArcTerId int NULL
);

CREATE TABLE TORLETOR_Basic_Class (
  ClaId int identity(1,1) primary key,
  ClaGraId int NULL,
  ClaName nvarchar(200) NULL,
  ClaDate datetime NULL,
  ClaCode nvarchar(50) NULL,
  ClaSort int NULL default 0
);

CREATE TABLE TORLETOR_Basic_Grade (
  GraId int identity(1,1) primary key,
  GraName nvarchar(200) NULL,
  GraDate datetime NULL,
  GraSort int NULL default 0
);

CREATE TABLE TORLETOR_Basic_Term (
  TerId int NULL,
  TerNow int NULL,
  TerYeaId int NULL,
  TerName nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Basic_Year (
  YeaId int identity(1,1) primary key,
  YeaName nvarchar(200) NULL,
  YeaDate datetime NULL,
  YeaSort int NULL default 0,
  YeaIsLock int NULL
);

-- PerId/PerName: the permission tree that NewTree (021) edits (key computed max+1, name read as PerName).
CREATE TABLE TORLETOR_Permissions_Basic (
  PerId int primary key,
  PerName nvarchar(200) NULL,
  PerParentId int NULL,
  PerControls nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Permissions_Dep (
  PerId int identity(1,1) primary key,
  PerDepId int NULL,
  PerPage nvarchar(50) NULL,
  PerIsShow int NULL,
  PerControls nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Permissions_Tea (
  PerId int identity(1,1) primary key,
  PerTeaId int NULL,
  PerPage nvarchar(50) NULL,
  PerIsShow int NULL,
  PerParentId int NULL,
  PerControls nvarchar(200) NULL,
  PerName nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Student_ActScores (
  ActStuId int NULL,
  ActCouName nvarchar(200) NULL,
  ActCouBlank nvarchar(200) NULL,
  Act1Ter1 float NULL,
  Act1Ter2 float NULL,
  Act1Ter3 float NULL,
  Act2Ter1 float NULL,
  Act2Ter2 float NULL,
  Act2Ter3 float NULL,
  Act3Ter1 float NULL,
  Act3Ter2 float NULL,
  Act3Ter3 float NULL,
  Act4Ter1 float NULL
);

CREATE TABLE TORLETOR_Student_AttScores (
  AttStuId int NULL,
  AttProject nvarchar(200) NULL,
  Att1Ter1 float NULL,
  Att1Ter2 float NULL,
  Att2Ter1 float NULL,
  Att2Ter2 float NULL,
  Att3Ter1 float NULL,
  Att3Ter2 float NULL
);

CREATE TABLE TORLETOR_Student_Basic (
  StuId int primary key,
  StuItemNo nvarchar(200) NULL,
  StuPwd nvarchar(200) NULL,
  StuNo nvarchar(200) NULL,
  StuFirstName nvarchar(200) NULL,
  StuName nvarchar(200) NULL,
  StuSex nvarchar(200) NULL,
  StuNative nvarchar(200) NULL,
  StuBirthDate datetime NULL,
  StuProperties nvarchar(200) NULL,
  StuRegion nvarchar(200) NULL,
  StuFamilyAddress nvarchar(max) NULL,
  StuTel nvarchar(200) NULL,
  StuPolitical nvarchar(200) NULL,
  StuSpecialty nvarchar(max) NULL,
  StuPosition nvarchar(200) NULL,
  StuHonor nvarchar(max) NULL,
  StuPhoto nvarchar(200) NULL,
  StuDate datetime NULL,
  StuSportsIs nvarchar(200) NULL,
  StuStatus nvarchar(200) NULL,
  StuMakeUp nvarchar(200) NULL,
  StuSoldiers nvarchar(200) NULL,
  StuOverseas nvarchar(200) NULL,
  StuTaiwan nvarchar(200) NULL,
  StuIdentity nvarchar(200) NULL,
  StuFromSchool nvarchar(200) NULL,
  StuRemark nvarchar(max) NULL
);

CREATE TABLE TORLETOR_Student_Change (
  ChaClaId int NULL,
  ChaTerId int NULL,
  ChaStuId int NULL
);

CREATE TABLE TORLETOR_Student_Changes (
  ChaStuId int NULL,
  ChaStartSchoolDate datetime NULL,
  ChaGraduationDate datetime NULL,
  ChaSchoolTo nvarchar(200) NULL,
  ChaGapYearDate datetime NULL,
  ChaGapYearReason nvarchar(max) NULL,
  ChaReinstatementDate datetime NULL,
  ChaDropoutDate datetime NULL,
  ChaDropoutReason nvarchar(max) NULL,
  ChaTransferDate datetime NULL,
  ChaTransferSchool nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Student_Choose (
  ChoStuId int NULL
);

CREATE TABLE TORLETOR_Student_Conduct (
  ConStuId nvarchar(200) NULL,
  ConYeaName nvarchar(200) NULL,
  ConTerName1 nvarchar(200) NULL,
  ConComments1 nvarchar(max) NULL,
  ConMerit1 nvarchar(200) NULL,
  ConRewards1 nvarchar(200) NULL,
  ConSocial1 nvarchar(200) NULL,
  ConAdviser1 nvarchar(200) NULL,
  ConTerName2 nvarchar(200) NULL,
  ConComments2 nvarchar(max) NULL,
  ConMerit2 nvarchar(200) NULL,
  ConRewards2 nvarchar(200) NULL,
  ConSocial2 nvarchar(200) NULL,
  ConAdviser2 nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Student_Family (
  FamStuId int NULL,
  FamName nvarchar(200) NULL,
  FamAppellation nvarchar(200) NULL,
  FamAge int NULL,
  FamPolitical nvarchar(200) NULL,
  FamDetails nvarchar(max) NULL,
  FamTel nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Student_HeaScores (
  HeaStuId int NULL,
  HeaProject nvarchar(200) NULL,
  Hea1Ter1 float NULL,
  Hea1Ter2 float NULL,
  Hea2Ter1 float NULL,
  Hea2Ter2 float NULL,
  Hea3Ter1 float NULL,
  Hea3Ter2 float NULL
);

CREATE TABLE TORLETOR_Student_LocalScores (
  locStuId int NULL,
  LocCouName nvarchar(200) NULL,
  LocCouBlank nvarchar(200) NULL,
  Loc1Ter1 float NULL,
  Loc1Ter2 float NULL,
  Loc1Ter3 float NULL,
  Loc2Ter1 float NULL,
  Loc2Ter2 float NULL,
  Loc2Ter3 float NULL,
  Loc3Ter1 float NULL,
  Loc3Ter2 float NULL,
  Loc3Ter3 float NULL,
  Loc4Ter1 float NULL
);

CREATE TABLE TORLETOR_Student_Parents (
  ParStuId int NULL
);

CREATE TABLE TORLETOR_Student_Pin (
  PinId int identity(1,1) primary key,
  PinScore int NULL,
  PinRecId int NULL,
  PinDate datetime NULL,
  PinManType nvarchar(200) NULL
);

CREATE TABLE TORLETOR_Student_Rec (
  RecId int identity(1,1) primary key,
  Recfile nvarchar(max) NULL,
  RecCheck int NULL,
  RecTitle nvarchar(200) NULL,
  RecTerId int NULL,
  RecStuId int NULL,
  Rectype int NULL,
  RecDate datetime NULL,
  RecContext nvarchar(max) NULL,
  RecFCKImage nvarchar(max) NULL,
  RecClick int NULL
);

CREATE TABLE TORLETOR_Student_Result (
  ResStuId int NULL
);

CREATE TABLE TORLETOR_Student_Resume (
  ResStuId int NULL,
  ResDate nvarchar(200) NULL,
  ResDate_1 nvarchar(200) NULL,
  ResDetails nvarchar(max) NULL
);

CREATE TABLE TORLETOR_Student_Scores (
  ScoStuId int NULL,
  ScoCouName nvarchar(200) NULL,
  ScoCouBlank nvarchar(200) NULL,
  Sco1Ter1 float NULL,
  Sco1Ter2 float NULL,
  Sco1Ter3 float NULL,
  Sco2Ter1 float NULL,
  Sco2Ter2 float NULL,
  Sco2Ter3 float NULL,
  Sco3Ter1 float NULL,
  Sco3Ter2 float NULL,
  Sco3Ter3 float NULL,
  Sco4Ter1 float NULL
);

CREATE TABLE TORLETOR_Student_Selected (
  SelStuId int NULL
);

CREATE TABLE TORLETOR_Teachar_Basic (
  TeaIsAdmin bit NULL,
  TeaId int NULL,
  TeaDepId int NULL
);

-- Seed: the least that lets the program start and every job be reached.

INSERT INTO N25_Basic_Year (YeaName,YeaDate,YeaSort,YeaIsLock) VALUES ('2024-2025学年','2024-09-01 00:00:00',1,0);

INSERT INTO N25_Basic_Term (TerYeaId,TerName,TerNow) VALUES (1,'第一学期',1);
INSERT INTO N25_Basic_Term (TerYeaId,TerName,TerNow) VALUES (1,'第二学期',0);

INSERT INTO N25_Basic_Grade (GraName,GraDate,GraSort) VALUES ('初一','2024-09-01 00:00:00',1);
INSERT INTO N25_Basic_Grade (GraName,GraDate,GraSort) VALUES ('初二','2024-09-01 00:00:00',2);
INSERT INTO N25_Basic_Grade (GraName,GraDate,GraSort) VALUES ('初三','2024-09-01 00:00:00',3);

INSERT INTO N25_Basic_Class (ClaGraId,ClaName,ClaDate,ClaCode,ClaSort) VALUES (1,'(1)班','2024-09-01 00:00:00','01',1);
INSERT INTO N25_Basic_Class (ClaGraId,ClaName,ClaDate,ClaCode,ClaSort) VALUES (2,'(1)班','2024-09-01 00:00:00','01',1);
INSERT INTO N25_Basic_Class (ClaGraId,ClaName,ClaDate,ClaCode,ClaSort) VALUES (3,'(1)班','2024-09-01 00:00:00','01',1);

INSERT INTO N25_Basic_Department (DepName,DepDate) VALUES ('教务处','2024-09-01 00:00:00');
INSERT INTO N25_Basic_Department (DepName,DepDate) VALUES ('办公室','2024-09-01 00:00:00');

INSERT INTO N25_Basic_Course (CouName) VALUES ('语文');
INSERT INTO N25_Basic_Course (CouName) VALUES ('数学');
INSERT INTO N25_Basic_Course (CouName) VALUES ('英语');

INSERT INTO N25_Basic_CourseChi (ChiTerId,ChiGraId,ChiCouId) VALUES (1,1,1);
INSERT INTO N25_Basic_CourseChi (ChiTerId,ChiGraId,ChiCouId) VALUES (1,1,2);

INSERT INTO N25_Basic_ArcType (ArcTypName,ArcTerId) VALUES ('学习',1);
INSERT INTO N25_Basic_ArcType (ArcTypName,ArcTerId) VALUES ('活动',1);

INSERT INTO N25_User_Dep (DepParentId,Dep_Name,Dep_Order,Dep_Detail) VALUES (0,'教务处','1','学校教务部门');
INSERT INTO N25_User_Dep (DepParentId,Dep_Name,Dep_Order,Dep_Detail) VALUES (1,'语文组','1','');

INSERT INTO N25_User_GangWei (GwParentId,Gw_Name,Gw_Order,Gw_Detail) VALUES (0,'教师','1','任课教师');
INSERT INTO N25_User_GangWei (GwParentId,Gw_Name,Gw_Order,Gw_Detail) VALUES (1,'班主任','1','');

INSERT INTO N25_Role (RoleId,RoleName,RoleDetail,Rol_sort) VALUES (1,'教师','普通教师','1');

INSERT INTO N25_Teachar_Basic (TeaId,TeaItemNo,TeaPwd,TeaName,TeaDepId,TeaSex,TeaBirthDate,TeaNational,TeaNative,TeaPolitical,TeaJoinDate,TeaEducation,TeaDegree,TeaGraduationSchool,TeaGraduationDate,TeaJoinWork,TeaInSchoolDate,TeaProTecPosi,TeaIdCard,TeaFamily,TeaTel,TeaPersonal,TeaScientific,TeaStatus,TeaPhoto,TeaDate,Tea_nicheng,Tea_Englishname,Tea_GangWeiid,Tea_JueSeId,Tea_photo,Tea_Other,Tea_XueLi,Tea_Address,Tea_YouBian,Tea_type) VALUES (1,'admin','123456','管理员',1,'男','1980-01-01 00:00:00','汉族','北京','党员','2002-09-01 00:00:00','本科','学士','北京师范大学','2002-07-01 00:00:00','2002-09-01 00:00:00','2002-09-01 00:00:00','高级教师','110101198001010011','','13800000001','','','在职','','2024-09-01 00:00:00','管理员','admin',1,1,'','','本科','北京','100000',1);
INSERT INTO N25_Teachar_Basic (TeaId,TeaItemNo,TeaPwd,TeaName,TeaDepId,TeaSex,TeaBirthDate,TeaNational,TeaNative,TeaPolitical,TeaJoinDate,TeaEducation,TeaDegree,TeaGraduationSchool,TeaGraduationDate,TeaJoinWork,TeaInSchoolDate,TeaProTecPosi,TeaIdCard,TeaFamily,TeaTel,TeaPersonal,TeaScientific,TeaStatus,TeaPhoto,TeaDate,Tea_nicheng,Tea_Englishname,Tea_GangWeiid,Tea_JueSeId,Tea_photo,Tea_Other,Tea_XueLi,Tea_Address,Tea_YouBian,Tea_type) VALUES (2,'teacher','123456','张老师',1,'女','1985-05-01 00:00:00','汉族','北京','群众','2008-09-01 00:00:00','本科','学士','首都师范大学','2008-07-01 00:00:00','2008-09-01 00:00:00','2008-09-01 00:00:00','一级教师','110101198505010022','','13800000002','','','在职','','2024-09-01 00:00:00','张老师','zhang',1,1,'','','本科','北京','100000',0);

INSERT INTO N25_Teachar_Renke (RenKeClaId,RenKeMainTeaId,RenKeTeaId,RenKeTerId) VALUES (1,2,2,1);

INSERT INTO N25_Student_Basic (StuId,StuItemNo,StuPwd,StuNo,StuName,StuFirstName,StuSex,StuNative,StuRegion,StuFamilyAddress,StuIdentity,StuSchool,StuInSchoolYear,StuCountry,Stu_QiaoBao,Stu_Edu_dep,Stu_JianLi,Stu_IsGuer,Stu_IsCanJi,Stu_InSchool,Stu_LiuShou,StuStatus,StuBirthDate,StuTel,StuPhoto,StuDate) VALUES (1,'S0001','123456','1','李明','李','男','汉族','北京','北京市海淀区','110101201101010033','第一中学','2024','中国','否','海淀区教委','','否','否','是','否','在读','2011-01-01 00:00:00','13800000003','','2024-09-01 00:00:00');

INSERT INTO N25_Student_Change (ChaStuId,ChaTerId,ChaClaId) VALUES (1,1,1);

INSERT INTO N25_Student_Parents (ParStuId,ParItemNo,ParPwd,ParName,ParSex,ParTel,ParAddress,ParRemark) VALUES (1,'P0001','123456','李父','男','13800000004','北京市海淀区','');

INSERT INTO N25_Traditional_Table (TabId,TabName,TabCheck) VALUES (1,'纪律',1);
INSERT INTO N25_Traditional_Table (TabId,TabName,TabCheck) VALUES (2,'卫生',2);
INSERT INTO N25_Traditional_Table (TabId,TabName,TabCheck) VALUES (3,'两操',2);
INSERT INTO N25_Traditional_Table (TabId,TabName,TabCheck) VALUES (4,'仪表',3);

-- quanxian: sections (menuParentID=0) and their pages. page lists the file names that the
-- page guards find with charindex. Each start_index1 page name stands in one row only.
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (1,'基础数据','','基础管理',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (2,'学生管理','','基础管理',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (3,'用户与权限','','系统管理',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (4,'题库管理','','考试系统',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (5,'试卷管理','','考试系统',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (6,'考试管理','','考试系统',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (7,'在线考试','','考试系统',0,'','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (8,'个人办公','','个人办公',0,'','');

INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (101,'学年管理','N25_Basicl_Year.aspx','',1,'N25_Basicl_Year.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (102,'年级管理','N25_Basicl_Grade.aspx','',1,'N25_Basicl_Grade.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (103,'班级管理','N25_Basicl_Class.aspx','',1,'N25_Basicl_Class.aspx,N25_Basicl_Class_Add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (104,'部门管理','N25_Basicl_Depment.aspx','',1,'N25_Basicl_Depment.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (105,'年级课程','N25_Basicl_CourseChi.aspx','',1,'N25_Basicl_CourseChi.aspx,N25_Basicl_CourseChi_add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (106,'班级升级','Admin/N25_Basicl_gradeUp.aspx','',1,'N25_Basicl_gradeUp.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (201,'学生信息','Student/N25_Basicl_Student.aspx','',2,'N25_Basicl_Student.aspx,N25_Basicl_Student_Add.aspx,N25_Basicl_Student_Modify.aspx,N25_Basicl_Student_Detail.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (202,'家长信息','N25_Basicl_Student_parents.aspx','',2,'N25_Basicl_Student_parents.aspx,N25_Basicl_Student_parents_add.aspx,N25_Basicl_Student_parents_modify.aspx,N25_Basicl_Student_parents_moreadd.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (203,'成长记录','Admin/N25_Student_Rec.aspx','',2,'N25_Student_Rec.aspx,N25_Student_Rec_Add.aspx,N25_Student_Rec_Modify.aspx,N25_Student_Rec_Detail.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (204,'评价管理','N25_Student_Pin.aspx','',2,'N25_Student_Pin.aspx,N25_Student_Pin_Modify.aspx,N25_Student_Pin_add_admin.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (205,'评分统计','Admin/n25_pingfen_manage.aspx','',2,'n25_pingfen_manage.aspx,N25_PinFen_2.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (301,'用户管理','Teacher/N25_Basicl_Teacher.aspx','',3,'N25_Basicl_Teacher.aspx,N25_Basicl_Teacher_Add.aspx,N25_Basicl_Teacher_Modify.aspx,N25_Basicl_Teacher_Detail.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (302,'任课安排','N25_Teacher_renke.aspx','',3,'N25_Teacher_renke.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (303,'组织机构','N25_User_Dep.aspx','',3,'N25_User_Dep.aspx,N25_User_Dep_left.aspx,N25_User_Dep_add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (304,'岗位管理','N25_User_GangWei.aspx','',3,'N25_User_GangWei.aspx,N25_User_GangWei_left.aspx,N25_User_GangWei_add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (305,'角色管理','N25_Role.aspx','',3,'N25_Role.aspx,N25_Role_add.aspx,N25_Role_lookset.aspx,N25_Role_modify.aspx,TORLETOR_Role_modify.aspx,TORLETOR_Role.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (306,'用户权限','Admin/N25_quanxian.aspx','',3,'N25_quanxian.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (307,'部门权限','N25_quanxian_dep.aspx','',3,'N25_quanxian_dep.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (308,'修改密码','Admin/User_PWD_Manage.aspx','',3,'User_PWD_Manage.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (401,'科目管理','tbl_subject.aspx','',4,'tbl_subject.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (402,'章节管理','tbl_chapter.aspx','',4,'tbl_chapter.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (403,'知识点管理','_tb_Knowledge.aspx','',4,'_tb_Knowledge.aspx,tb_Knowledge_left.aspx,tb_Knowledge_add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (404,'题型管理','tbl_Topic_type.aspx','',4,'tbl_Topic_type.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (405,'试题浏览','tbl_Topic_view.aspx','',4,'tbl_Topic_view.aspx,Sub_Choice.aspx,tbl_fill.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (501,'试卷分类','tb_paper_leibie.aspx','',5,'tb_paper_leibie.aspx,tb_paper_leibie_left.aspx,tb_paper_leibie_add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (502,'试卷类型','tbl_paper_type.aspx','',5,'tbl_paper_type.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (503,'试卷管理','tbl_paper.aspx','',5,'tbl_paper.aspx,tbl_paper_make.aspx,tbl_paper_view.aspx,tbl_paper_view1.aspx,tbl_paperview.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (601,'考试计划','Exam/tbl_test.aspx','',6,'tbl_test.aspx,tbl_test_shouquan.aspx,tbl_test_select.aspx,tbl_test_Card_list.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (602,'考场安排','tbl_exam.aspx','',6,'tbl_exam.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (603,'阅卷管理','tbl_test_ping.aspx','',6,'tbl_test_ping.aspx,tbl_test_ping_list.aspx,User_Exam_Ping.aspx,Info_list.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (604,'练习计划','tbl_Practice_order.aspx','',6,'tbl_Practice_order.aspx,tbl_test_shouquan_pra.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (605,'练习评阅','tbl_Practice_ping.aspx','',6,'tbl_Practice_ping.aspx,tbl_Practice_ping_list.aspx,User_Practice_Ping.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (701,'我的考试','tbl_mytest.aspx','',7,'tbl_mytest.aspx,User_Exam.aspx,User_Exam_bk.aspx,User_Exam_ajax.aspx,User_Exam_sing_ajax.aspx,User_Exam_sing.aspx,tbl_answer_result.aspx,User_Exam_Query.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (702,'我的错题','tbl_mytest_errors.aspx','',7,'tbl_mytest_errors.aspx,User_Exam_histry_errors.aspx,User_Exam_histry.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (703,'我的练习','tbl_myPractice.aspx','',7,'tbl_myPractice.aspx,User_Exam_Practice.aspx,User_Exam_Practice_ajax.aspx,User_Exam_Practice_sing_ajax.aspx,tbl_Practice_result.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (704,'练习历史','tbl_Practice_histry.aspx','',7,'tbl_Practice_histry.aspx,User_Practice_histry.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (801,'收件箱','Email/N25_User_Email.aspx','',8,'N25_User_Email.aspx,N25_User_Email_detail.aspx,N25_User_Email_modify.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (802,'写邮件','Email/N25_User_Email_add.aspx','',8,'N25_User_Email_add.aspx,file_add.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (803,'已发送','Email/N25_User_Email_send.aspx','',8,'N25_User_Email_send.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (804,'草稿箱','Email/N25_User_Email_caogao.aspx','',8,'N25_User_Email_caogao.aspx','');
INSERT INTO quanxian (menuID,menuName,menuUrl,men_title,menuParentID,page,menubutton) VALUES (805,'通讯录','N25_User_Tongxl.aspx','',8,'N25_User_Tongxl.aspx,N25_User_Tongxl_left.aspx,N25_User_Tongxl_add.aspx,N25_User_EmaType_left.aspx,N25_User_EmaType_add.aspx','');

INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (3,308,308,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (7,701,701,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (7,702,702,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (7,703,703,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (7,704,704,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (8,801,801,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (8,802,802,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (8,803,803,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (8,804,804,'','',2);
INSERT INTO N25_User_Manage (user_mainid,user_partid,user_page,user_action,user_zuid,user_teaid) VALUES (8,805,805,'','',2);

INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,3,308,308,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,7,701,701,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,7,702,702,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,7,703,703,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,7,704,704,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,8,801,801,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,8,802,802,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,8,803,803,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,8,804,804,'');
INSERT INTO N25_Role_Manage (RoleID,zoorid,partid,menuID,rol_action) VALUES (1,8,805,805,'');

INSERT INTO N25_User_EmaType (Ema_userid,Ema_Name,EmaParentId) VALUES (1,'同事',0);
INSERT INTO N25_User_EmaType (Ema_userid,Ema_Name,EmaParentId) VALUES (2,'同事',0);

INSERT INTO N25_User_Txl (Txl_type,Txl_userid,Txl_date,Txl_detail) VALUES (1,2,'2024-09-01 00:00:00','');
INSERT INTO N25_User_Txl (Txl_type,Txl_userid,Txl_date,Txl_detail) VALUES (2,1,'2024-09-01 00:00:00','');

INSERT INTO tbl_MoBan (tbl_Mbname,tbl_val,tbl_state) VALUES ('单项选择题',1,'可用');
INSERT INTO tbl_MoBan (tbl_Mbname,tbl_val,tbl_state) VALUES ('多项选择题',2,'可用');
INSERT INTO tbl_MoBan (tbl_Mbname,tbl_val,tbl_state) VALUES ('判断题',3,'可用');
INSERT INTO tbl_MoBan (tbl_Mbname,tbl_val,tbl_state) VALUES ('填空题',4,'可用');
INSERT INTO tbl_MoBan (tbl_Mbname,tbl_val,tbl_state) VALUES ('简答题',5,'可用');

INSERT INTO tbl_Topic_type (Typ_name,Typ_state,Typ_val) VALUES ('单选题','可用',1);
INSERT INTO tbl_Topic_type (Typ_name,Typ_state,Typ_val) VALUES ('多选题','可用',2);
INSERT INTO tbl_Topic_type (Typ_name,Typ_state,Typ_val) VALUES ('判断题','可用',3);
INSERT INTO tbl_Topic_type (Typ_name,Typ_state,Typ_val) VALUES ('填空题','可用',4);
INSERT INTO tbl_Topic_type (Typ_name,Typ_state,Typ_val) VALUES ('简答题','可用',5);

INSERT INTO tbl_paper_type (Paptypename,Papstate) VALUES ('期中考试','可用');
INSERT INTO tbl_paper_type (Paptypename,Papstate) VALUES ('单元测试','可用');

INSERT INTO tbl_subject (Subject_no,Subject_name,Sub_CreatTime,Sub_State) VALUES ('001','计算机基础','2024-09-01 00:00:00','可用');

INSERT INTO tbl_chapter (Chapter_no,Chapter_name,Cha_Sub_id,Cha_CreateTime,Cha_State) VALUES ('01','第一章 计算机概述',1,'2024-09-01 00:00:00','可用');

INSERT INTO tb_Knowledge (KidParentID,K_Name,K_Order,K_Detail) VALUES (0,'计算机基础','1','');
INSERT INTO tb_Knowledge (KidParentID,K_Name,K_Order,K_Detail) VALUES (1,'计算机硬件','1','');

INSERT INTO tbl_paper_leibei (LidParentId,Lid_name,Lid_Order,Lid_Detail) VALUES (0,'全部试卷','1','');
INSERT INTO tbl_paper_leibei (LidParentId,Lid_name,Lid_Order,Lid_Detail) VALUES (1,'计算机基础','1','');

INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (1,'0001',1,2,'计算机的核心部件是','容易',2,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (2,'0002',1,2,'下列设备中属于输入设备的是','中等',2,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (3,'0003',1,2,'1KB等于多少字节','困难',2,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (4,'0004',2,2,'下列属于存储设备的有','容易',3,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (5,'0005',2,2,'下列属于操作系统的有','中等',3,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (6,'0006',3,2,'内存断电后数据会丢失','容易',1,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (7,'0007',3,2,'显示器是输入设备','中等',1,'可用','','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (8,'0008',4,2,'计算机由()和()组成','容易',4,'可用','硬件^软件','','');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (9,'0009',4,2,'CPU的中文名称是()','中等',2,'可用','中央处理器','','中央处理单元');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (10,'0010',5,2,'简述计算机的组成','容易',10,'可用','计算机由硬件和软件组成','','硬件,,软件');
INSERT INTO tbl_Topic (Top_id,Topic_no,Topic_type,Top_Cha_id,Top_Theme,Top_Diffculty,Top_score,Top_state,Top_answer,Top_tbl_name,Top_KeyWord) VALUES (11,'0011',5,2,'简述内存与外存的区别','中等',10,'可用','内存速度快断电丢失，外存容量大可长期保存','','速度,,容量');

INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (1,'A','CPU','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (1,'B','鼠标','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (1,'C','键盘','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (1,'D','音箱','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (2,'A','打印机','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (2,'B','键盘','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (2,'C','显示器','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (2,'D','音箱','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (3,'A','1000','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (3,'B','1024','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (3,'C','512','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (3,'D','2048','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (4,'A','硬盘','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (4,'B','U盘','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (4,'C','鼠标','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (4,'D','光盘','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (5,'A','Windows','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (5,'B','Linux','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (5,'C','Word','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (5,'D','Excel','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (6,'A','正确','1');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (6,'B','错误','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (7,'A','正确','0');
INSERT INTO Sub_Choice (SubCho_Topic_id,SubCho_spareAnswers_no,SubCho_Answer_Content,SubCho_IsTrueAnswer) VALUES (7,'B','错误','1');

INSERT INTO tbl_fill (TbFil_Blank_order,TbFil_TrueAnswer,TbFil_topic_id) VALUES ('1','硬件',8);
INSERT INTO tbl_fill (TbFil_Blank_order,TbFil_TrueAnswer,TbFil_topic_id) VALUES ('2','软件',8);
INSERT INTO tbl_fill (TbFil_Blank_order,TbFil_TrueAnswer,TbFil_topic_id) VALUES ('1','中央处理器',9);

-- a fixed paper (固定试卷) in category 2 with three sections and the questions picked for them
INSERT INTO tbl_paper (Paper_no,Paper_name,Pap_chuti,Pap_type,Pap_Topic_easy,Pap_Topic_medium,Pap_Topic_difficult,Pap_state,Pap_CreatTime,Pap_Detail,Paper_allscores,Paper_leibie) VALUES ('P001','计算机基础测试','固定试卷','1',0,0,0,'可用','2024-09-01 00:00:00','',0,2);

INSERT INTO tbl_paper_make (TidPaperid,TidType,TidTitle,Tid_sTitle,Tid_xuhao,Tid_Score,Tid_Count,Tid_Detail,Tid_chouti,Tid_easy,Tid_middle,Tid_high) VALUES (1,1,'单选题','','1',2,0,'','',0,0,0);
INSERT INTO tbl_paper_make (TidPaperid,TidType,TidTitle,Tid_sTitle,Tid_xuhao,Tid_Score,Tid_Count,Tid_Detail,Tid_chouti,Tid_easy,Tid_middle,Tid_high) VALUES (1,4,'填空题','','2',4,0,'','',0,0,0);
INSERT INTO tbl_paper_make (TidPaperid,TidType,TidTitle,Tid_sTitle,Tid_xuhao,Tid_Score,Tid_Count,Tid_Detail,Tid_chouti,Tid_easy,Tid_middle,Tid_high) VALUES (1,5,'简答题','','3',10,0,'','',0,0,0);

INSERT INTO tbl_paper_ChooseTopic (Gpid,Gtid,Gtopid,Gorder,Gstate,Gno) VALUES (1,1,1,1,'可用',0);
INSERT INTO tbl_paper_ChooseTopic (Gpid,Gtid,Gtopid,Gorder,Gstate,Gno) VALUES (1,1,2,2,'可用',0);
INSERT INTO tbl_paper_ChooseTopic (Gpid,Gtid,Gtopid,Gorder,Gstate,Gno) VALUES (1,2,8,1,'可用',0);
INSERT INTO tbl_paper_ChooseTopic (Gpid,Gtid,Gtopid,Gorder,Gstate,Gno) VALUES (1,3,10,1,'可用',0);
