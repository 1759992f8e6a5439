/*
 * Builds a hardware-based machine code and checks registration codes. GetMachineCode hashes CPU
 * and disk identifiers into a dashed code through GetTargetString. Callers fill the shared
 * RegisterInfo, then call GetRegisterCode, which queues StartGetRegisterCode on the thread pool.
 * That method asks the Register web service for a code, checks the returned RSA signature against
 * the machine code and reports through the CodeGot event.
 */
using System;
using System.Threading;
using System.Windows;
using renledor.RegisterService;
using System.Security.Cryptography;
using System.Text;
using renledor.Properties;

namespace renledor.Helper
{
    ///<summary>
    /// 客户端注册／申请序列号帮助方法类
    ///</summary>
    public static class RegisterHelper
    {
        //Rsa公钥
        public const string pubKey = "<RSAKeyValue><Modulus>weRG5B8FsQtQaTxRNBbi9aRplj1HKWPD+T0op4g01XRE0qoR8X4RWsvu3oPMCBahFd/4ThN7O2SiwNOhFMVWfFEbQ3JbYE5dyW3zWvuYm/8lGeQzEilS43YDxyK1domTim8UB2BUkvgE3Z5Buls9V6UCdetGAGucp/3i8SfUyV8=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        //机器码生成帮助类
        private static HardwareInfo hardware = new HardwareInfo();
        //注册WaitCallback 委托变量
        private static WaitCallback waitCallback = new WaitCallback(StartGetRegisterCode);
        //注册数据包静态变量
        private static RegisterInfo _registerInfo;

        /// <summary>
        /// Read on the pool thread; if it is null when the worker runs, the exception lands in the
        /// catch branch and CodeGot receives the network error text.
        /// </summary>
        public static RegisterInfo RegisterInfo
        {
            get { return _registerInfo; }
            set { _registerInfo = value; }
        }

        ///<summary>
        /// 获得机器码
        ///</summary>
        ///<returns>返回机器码</returns>
        public static string GetMachineCode()
        {
            string machineCode = "";
            string cpuID = hardware.GetCpuID();
            string hardDiskID = hardware.GetHardDiskID();
            // An empty identifier becomes a seven-character filler so the substrings below work;
            // real identifiers need at least five characters (CPU) and six (disk).
            if (cpuID == "")
                cpuID = "abcdefg";
            if (hardDiskID == "")
                hardDiskID = "abcdefg";
            machineCode = cpuID + hardDiskID.Substring(0, 3) + cpuID.Substring(3, 2) + hardDiskID.Substring(3, 3) + hardDiskID;
            return GetTargetString(machineCode);
        }

        //获取注册码的事件
        public static event RegisterCodeGot CodeGot;

        ///<summary>
        /// 发起获得注册码的请求
        ///</summary>
        public static void GetRegisterCode()
        {
            // Returns at once; CodeGot fires later on a pool thread, so handlers that update WPF
            // controls need to marshal to the dispatcher.
            ThreadPool.QueueUserWorkItem(waitCallback, null);
        }

        ///<summary>
        /// 开始请求注册码
        ///</summary>
        ///<param name="state"></param>
        public static void StartGetRegisterCode(object state)
        {
            try
            {
                var client = new Register();

                var securityContext = new SecurityContext();
                securityContext.CustomerCode = RegisterInfo.CustomerCode;
                securityContext.VerificationCode = RegisterInfo.VerificationCode;

                var _RSA = string.Empty;
                var serlianlan = client.GetRegisterCode(RegisterInfo.CustomerCode,
                     RegisterInfo.VerificationCode, RegisterInfo.MachineCode, ref _RSA, RegisterInfo.CName, RegisterInfo.CTelephone,
                     RegisterInfo.CEmail, RegisterInfo.CQQ, RegisterInfo.CSheng, RegisterInfo.CShi);

                // The code is verified only when a signature and a machine code both exist;
                // otherwise the service's text is passed on unchanged.
                if (!string.IsNullOrEmpty(_RSA) && !string.IsNullOrEmpty(RegisterInfo.MachineCode))
                {
                    using (var rsa = new RSACryptoServiceProvider())
                    {
                        rsa.FromXmlString(pubKey);
                        var formatter = new RSAPKCS1SignatureDeformatter(rsa);
                        formatter.SetHashAlgorithm("SHA1");

                        // Malformed Base64 throws here, so the caller sees the network error
                        // message.
                        var bSign = Convert.FromBase64String(_RSA);

                        var sha1 = new SHA1Managed();
                        var bMachine = sha1.ComputeHash(Encoding.ASCII.GetBytes(RegisterInfo.MachineCode));
                        var bHash = Convert.ToBase64String(bMachine);

                        // Expects a PKCS#1 SHA-1 signature over the machine code's ASCII bytes; a
                        // mismatch replaces the code with the invalid-serial resource text.
                        if (!formatter.VerifySignature(bMachine, bSign))
                        {
                            serlianlan = Resources.Errors_InvalidSN;
                        }
                    }
                }

                if (CodeGot != null)
                    CodeGot(serlianlan);
            }
            catch
            {
                if (CodeGot != null)
                    CodeGot("网络连接错误!");
            }
        }

        public static string GetRegisterCode2()
        {
            // Needs a CustomerCode of at least 8 characters, a VerificationCode of at least 5 and
            // a MachineCode of at least 18; dashes in the machine code stay inside these slices.
            var registerCode = RegisterInfo.CustomerCode.Substring(0, 3) + RegisterInfo.VerificationCode.Substring(0, 3) + RegisterInfo.CustomerCode.Substring(3, 5) + RegisterInfo.MachineCode.Substring(0, 4) + RegisterInfo.VerificationCode.Substring(3, 2) + RegisterInfo.MachineCode.Substring(5, 4) + RegisterInfo.CustomerCode.Substring(3, 2) + RegisterInfo.MachineCode.Substring(11, 3) + RegisterInfo.MachineCode.Substring(15, 3) + RegisterInfo.MachineCode.Replace("-", "");
            return GetTargetString(registerCode);
        }

        public static string GetTargetString(string ConvertString)
        {
            var md5 = new MD5CryptoServiceProvider();
            // Uses bytes 4 to 11 of the MD5 hash as uppercase pairs, such as
            // "AA-BB-CC-DD-EE-FF-GG-HH".
            string t = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)), 4, 8);
            string t2 = t;
            string[] chuan = t2.Split('-');
            string hou = string.Empty;
            // Adding a dash after indices 1, 3 and 5 regroups the pairs into
            // "AABB-CCDD-EEFF-GGHH".
            for (int i = 0; i < chuan.Length; i++)
            {
                hou += chuan[i];
                if (i % 2 != 0 && i != chuan.Length - 1)
                {
                    hou += "-";
                }

            }
            // Moves the last block to the front, giving "GGHH-AABB-CCDD-EEFF".
            t = hou.Substring(15);
            hou = t + "-" + hou.Substring(0, 14);
            return hou.ToUpper();
        }
    }
}
