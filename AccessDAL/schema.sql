-- The nine tables that AccessDAL.Access names, with the columns that its SQL reads and writes.
create table RadiusConfig (ProfileName text, PortNumber integer, NASSecurity text);

create table cardreader_admin (ID integer primary key autoincrement, Account text, Password text, Type integer,
    ActiveFlag integer default 1, FirstFlag integer default 1, ResetFlag integer default 0,
    FailedLoginCount integer default 0, LastLoginDate text, LastModifiedDate text);

create table usergroup (groupid integer primary key autoincrement, grouptype integer, groupname text, authtag text);

create table CardReader_User (ID integer primary key autoincrement, EmployeeID text, FirstName text, LastName text,
    FullName text, Department text, Password text, CardID text, IPAddress text, MACAddress text, VLANAssignment text,
    LastModifiedDate text, Groupid integer, TunnelType integer, TunnelMediumType integer, TunnelPrivateID text,
    UserLevel integer, IngressBandWidth integer, EgressBandWidth integer, Priority8021 integer, VLANname text,
    VLANid text, ACLprofile text, ACLrule text);

create table UserCardAuth (EmployeeID text, CardID text, AuthFlag integer default 0, LastAuthDate text,
    EntranceFlag integer default 0, LastModifiedDate text);

create table Card (CardID text, LastModifiedDate text);

create table AuthLog (EmployeeID text, CardID text, StatusFlag integer, LogDate text, Content text);

create table EnterLog (EmployeeID text, CardID text, StatusFlag integer, LogDate text, Content text);

create table cardreader_syslog (AdminAccount text, Type integer, Content text, LogDate text, ViewType integer);
