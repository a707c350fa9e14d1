-- valdalio.mdb: the program's database (SQLite), made beside the exe by the build when it is not there.
create table SOLROTIAUser (姓名 text, 密码 text);
create table SOLROTIAAbout (版本类型 text, 机器代码 text, 序列号 text);
create table SOLROTIACustomer (
  客户编号 integer primary key autoincrement,
  客户姓名 text, 公司 text, 部门 text, 职务 text, 性别 text, 电话 text, 手机 text, 地址 text, 传真 text,
  email text, MSN text, QQ text, 生日 datetime, 婚姻 text, 爱好 text, 客户级别 text, 公司性质 text,
  行业类别 text, 客户来源 text, 省市地区 integer, 客户状态 text, 客户类型 text, 上次接触 datetime,
  备注 text, 需求分类 text);
create table SOLROTIARegion (地区编号 integer primary key autoincrement, 地区名称 text, 上级编号 integer default 0);
create table SOLROTIACustomerCategory (客户类型 text);
create table SOLROTIAIndustry (行业 text);
create table SOLROTIACustomerReq (需求分类 text);
create table SOLROTIACustomerFrom (客户来源 text);
create table SOLROTIACustomerStatus (客户状态 text);
-- admin with the empty password, stored as MD5Method.Encrypto("")
insert into SOLROTIAUser (姓名, 密码) values ('admin', 'd41d8cd98f00b204e9800998ecf8427e');
