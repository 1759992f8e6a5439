namespace renledor.Helper
{
    ///<summary>
    /// 申请序列号的注册数据包
    ///</summary>
    public class RegisterInfo
    {
        //客户编号
        public string CustomerCode { get; set; }
        //验证码
        public string VerificationCode { get; set; }
        //机器码
        public string MachineCode { get; set; }
        //姓名
        public string CName { get; set; }
        //电话
        public string CTelephone { get; set; }
        //电子邮件
        public string CEmail { get; set; }
        //QQ
        public string CQQ { get; set; }
        //省
        public string CSheng { get; set; }
        //市
        public string CShi { get; set; }
    }

    ///<summary>
    /// 获得注册码（或错误信息）时的回调
    ///</summary>
    public delegate void RegisterCodeGot(string registerCode);
}
