/*
 * Performs online license activation and keeps the signed result in a per-product XML file.
 * Activate and Reactivate both import an RSA key from a Base64 CSP blob and post a form to
 * ActivateUrl. The reply then passes through the SendActivateData chain. That chain requires a
 * two-line body of data and Base64 signature, verifies the signature, loads the data into the
 * ActivateInfo and checks its product id before Save writes it. LoadAndReactivate reads that file,
 * verifies it again, and reactivates when the machine hash or the end time no longer match. One
 * HttpClient is created on first use and reused by every request through SendData.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;


namespace BELLERO
{
    /// <summary>
    /// ActivateManager_Member derives from this class, sets ActivateUrl in its constructor and
    /// passes its own product name, id and key blob to these methods.
    /// </summary>
    class ActivateManager
    {
        // SandBox版、もしくは本番版のアクティベート用URL。継承して差し替え。
        public string ActivateUrl = "";

        // そんなに送信しないとして、使いまわす
        protected HttpClient httpClient;

        /// <summary>
        /// Shared instance reached through Get; ActivateManager_Member declares its own singleton
        /// and Get, which hide these when accessed through that type.
        /// </summary>
        public static ActivateManager singleton = new ActivateManager();
        public static ActivateManager Get { get { return singleton; } }

        /// <summary>
        /// Base64 of the MD5 of one network adapter's physical address as chosen by
        /// CalcMachineHash, or an empty string when the machine has no network interfaces; this is
        /// the value compared with info.MachineCode.
        /// </summary>
        public string CalcMachineHash64()
        {
            CalcMachineHash calc = new CalcMachineHash();
            return calc.CalcHash64();
        }

        public void Activate(ActivateInfo info, string productName, int productId, string productKeyBlob64, string username, string password)
        {
            // Reset runs before any step that can fail, and Save only runs after every check has
            // passed, so a failure leaves the file on disk untouched.
            info.Reset();

            RSACryptoServiceProvider key = PrepareKey(productKeyBlob64);

            // The plain text is Base64(UTF-8 username), '|', Base64(UTF-8 password), '|', machine
            // hash; Base64 never contains '|', so the separators stay unambiguous.
            string data = CalcActivateData(username, password);

            // Passing true selects OAEP padding; with OAEP over SHA-1 the plain text may be at
            // most the key size in bytes minus 42, so long credentials make Encrypt throw before
            // anything is sent.
            string sendData = Convert.ToBase64String(key.Encrypt(Encoding.UTF8.GetBytes(data), true));

            var formData = new FormUrlEncodedContent(new Dictionary<string, string> { { "product_id", productId.ToString() }, { "user_info", sendData } });
            // Posts the form, verifies the signed reply and fills info; it throws when the reply
            // is malformed, badly signed or names another product, and Save is then skipped.
            SendActivateData(info, productId, key, formData);

            Save(info, productName);
        }

        public void Reactivate(ActivateInfo info, string productName, int productId, string productKeyBlob64)
        {
            // Reactivate serverには現在のinfoを送る。
            var data = info.Data;
            // Data and signature are read before Reset so the request carries the activation that
            // info held on entry.
            var sign64 = info.Sign;
            info.Reset();

            RSACryptoServiceProvider key = PrepareKey(productKeyBlob64);

            // Checking the stored signature locally first rejects a damaged or altered record with
            // the reactivation-specific message instead of sending it.
            try
            {
                // signの正当性をチェックしておく。
                VerifySign64(key, data, sign64);
            }
            catch (Exception e)
            {
                throw new Exception(Properties.Resources.StringErrReactivateSign, e);
            }

            // Mode 1 marks this as a reactivation; the previous data and signature are sent as
            // they are, not encrypted.
            FormUrlEncodedContent formData = new FormUrlEncodedContent(new Dictionary<string, string> { { "mode", "1" }, { "product_id", productId.ToString() }, { "auth_info", data }, { "auth_sign", sign64 } });
            SendActivateData(info, productId, key, formData);

            Save(info, productName);
        }

        public void LoadAndReactivate(ActivateInfo info, string productName, int productId, string productKeyBlob64)
        {
            // A missing settings file means the product was never activated, so the method returns
            // with info as Load left it; every other load error propagates to the caller.
            try
            {
                Load(info, productName);
            }
            catch (FileNotFoundException)
            {
                // 未登録は何もしなくてよい。
                return;
            }
            catch
            {
                throw;
            }

            RSACryptoServiceProvider key = PrepareKey(productKeyBlob64);

            try
            {
                // If the stored signature does not verify against the key, info is reset before
                // the exception is rethrown, so the caller is not left holding unverified data.
                VerifySign64(key, info.Data, info.Sign);
            }
            catch
            {
                info.Reset();
                throw;
            }

            // Reactivateが必要な条件
            // ・HDDにコピーされた。
            // ・登録期限を超えた。

            bool reactivate = false;

            // A different machine hash means the record came from another machine or the preferred
            // adapter changed, and either way reactivation is needed.
            if (CalcMachineHash64() != info.MachineCode) { reactivate = true; }

            DateTime utcNow = DateTime.UtcNow;

            // The end time is only checked when the machine still matches, since one true
            // condition is enough; EndTime is compared against the current UTC time.
            if (!reactivate && utcNow > info.EndTime) { reactivate = true; }

            if (!reactivate)
            {
                return;
            }

            // Reactivate verifies the signature again, sends the stored record and saves the new
            // reply over the file.
            Reactivate(info, productName, productId, productKeyBlob64);
        }

        /// <summary>
        /// FromBase64String throws FormatException on malformed Base64, and ImportCspBlob throws
        /// CryptographicException when the bytes are not a valid key blob.
        /// </summary>
        protected RSACryptoServiceProvider PrepareKey(string keyBlob64)
        {
            RSACryptoServiceProvider cryptoService = new RSACryptoServiceProvider();
            var keyBlob = Convert.FromBase64String(keyBlob64);
            cryptoService.ImportCspBlob(keyBlob);
            return cryptoService;
        }

        protected string CalcActivateData(string username, string password)
        {
            string user = ByteUtil.Utf8_64(username);
            string pass = ByteUtil.Utf8_64(password);
            string macHash = CalcMachineHash64();

            StringBuilder sb = new StringBuilder();
            sb.Append(user);
            sb.Append("|");
            sb.Append(pass);
            sb.Append("|");
            sb.Append(macHash);
            return sb.ToString();
        }

        /// <summary>
        /// Encrypts a ready-made plain text with OAEP, posts it as user_info, and fills data and
        /// sign64 by reference instead of an ActivateInfo.
        /// </summary>
        protected void SendActivateData(ref string data, ref string sign64,
                                        RSACryptoServiceProvider key, int productId, string sendData)
        {
            string encrypted = Convert.ToBase64String(key.Encrypt(Encoding.UTF8.GetBytes(sendData), true));

            var formData = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "product_id", productId.ToString() },
                { "user_info", encrypted }
            });

            SendActivateData(ref data, ref sign64, key, formData);
        }

        /// <summary>
        /// Turns the raw reply into info: the verified data line is parsed by info.FromString and
        /// the signature is stored beside it, so the pair can be verified again on the next load.
        /// </summary>
        protected void SendActivateData(ActivateInfo info, int productId, RSACryptoServiceProvider key, FormUrlEncodedContent formData)
        {
            // 送受信
            string data = "", sign64 = "";
            SendActivateData(ref data, ref sign64, key, formData);
            // 返却情報をチェック
            info.FromString(data);
            info.Sign = sign64;
            // A correctly signed reply is still rejected when it names another product id, so it
            // is never stored under this product's file.
            if (info.ProductId != productId) // 返却値がおかしい
            {
                var sb = new StringBuilder();
                sb.Append("ActivateManager::SendActivateData()\n");
                sb.Append("server returns differect ProductID: ");
                sb.Append(info.ProductId.ToString());
                sb.Append("\n");
                sb.Append("expected is ");
                sb.Append(productId.ToString());
                throw new Exception(sb.ToString());
            }
        }

        /// <summary>
        /// The outputs are cleared first and only assigned after verification, so on any throw they
        /// stay empty.
        /// </summary>
        protected void SendActivateData(ref string data, ref string sign64,
                                        RSACryptoServiceProvider key, FormUrlEncodedContent formData)
        {
            data = "";
            sign64 = "";

            string content = SendData(formData);
            // The body must be exactly 'data\nsignature'; a trailing newline, as in 'a\nb\n',
            // splits into three parts and is rejected, with the server's text placed in the error
            // message.
            string[] cols = content.Split('\n');
            if (cols.Length != 2)
            {
                throw new Exception(
                    string.Format(BELLERO.Properties.Resources.StringErrActivate, content)
                    );
            }

            try
            {
                VerifySign64(key, cols[0], cols[1]);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format(BELLERO.Properties.Resources.StringErrActivate, content), ex
                    );
            }

            data = cols[0];
            sign64 = cols[1];
        }

        /// <summary>
        /// The HttpClient is created on first use and reused afterwards. The post and the body read
        /// block the calling thread through AsyncUtil.SyncWait. A non-success status still yields
        /// its body, which the caller's two-line check then judges.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2234:PassSystemUriObjectsInsteadOfStrings")]
        protected string SendData(FormUrlEncodedContent formData)
        {
            if (httpClient == null)
            {
                httpClient = new HttpClient();
            }
            HttpResponseMessage response = AsyncUtil.SyncWait(
                httpClient.PostAsync(ActivateUrl, formData)
                );
            return AsyncUtil.SyncWait(response.Content.ReadAsStringAsync());
        }

        /// <summary>
        /// Callers treat an exception from HashUtil.VerifyData_Utf8_64 as a failed check and wrap
        /// it in their own message.
        /// </summary>
        protected void VerifySign64(RSACryptoServiceProvider key, string data, string sign64)
        {
            HashUtil.VerifyData_Utf8_64(key, data, sign64);
        }

        protected string CalcSettingPath(string productName)
        {
            return CalcSettingPath(productName, "ActivateInfo.config");
        }

        /// <summary>
        /// Each pass of the loop strips a trailing separator and takes the folder part of
        /// Application.UserAppDataPath, which ends in
        /// &lt;company&gt;/&lt;product&gt;/&lt;version&gt;. The last two segments are dropped, and
        /// productName and fileName are appended to what remains, for example
        /// &lt;company&gt;/Member/ActivateInfo.config.
        /// </summary>
        protected string CalcSettingPath(string productName, string fileName)
        {
            // %APPLOCALDATA%/<company-name>/<product-name>/<version>
            // なので、ひとつずつ親を取って最終的に
            // %APPLOCALDATA%/<company-name>/<product-name>
            // にする。
            string folder = Application.UserAppDataPath;
            for (int i = 0; i < 2; ++i)
            {
                PathUtil.CutLastSlash(ref folder);
                folder = PathUtil.FolderPath(folder);
            }
            StringBuilder sb = new StringBuilder();

            sb.Append(folder);
            PathUtil.Append(sb, productName);
            PathUtil.Append(sb, fileName);

            return sb.ToString();
        }

        /// <summary>
        /// Creates the folder before writing, since it need not exist on the first activation.
        /// </summary>
        protected void Save(ActivateInfo info, string productName)
        {
            var path = CalcSettingPath(productName);
            ShellUtil.PrepareDirectory(PathUtil.FolderPath(path));
            info.SaveXml(path);
        }

        /// <summary>
        /// There is no existence check here; LoadAndReactivate treats a FileNotFoundException from
        /// this load as not yet activated.
        /// </summary>
        protected void Load(ActivateInfo info, string productName)
        {
            var path = CalcSettingPath(productName);
            info.LoadXml(path);
        }
    }
}
