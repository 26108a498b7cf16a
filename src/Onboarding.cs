/*
 * Supplies the app with a bearer token and a device identifier that persists across launches,
 * storing both in the Windows PasswordVault under the same resource name. Token lookup checks the
 * OAuth token first, then the onboarding token cached on PreferencesManager, then the vault. Only
 * when all three are empty and onboarding was never completed does ObtainOnboardingTokenAsync run.
 * That path posts the device ID to get a challenge, brute-forces a nonce whose SHA-256 has enough
 * leading zero bits, posts the solution with OS and language details, and stores the returned
 * token in both the vault and PreferencesManager. Server errors surface as
 * InvalidOperationException carrying the parsed error text.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Google.Protobuf;
using Windows.Security.Credentials;
using Windows.System.UserProfile;
using App.Messages;

namespace Syviria
{
    public static class OnboardingManager
    {
        /// <summary>
        /// Vault resource and user name for the onboarding token; the resource equals
        /// DeviceIdResource, so the two vault entries differ only by user name.
        /// </summary>
        private const string OnboardingTokenResource = "Syviria";
        private const string OnboardingTokenUserName = "OnboardingToken";

        /// <summary>
        /// One client is shared by every request here so connections are reused; a server that does
        /// not answer within 30 seconds makes SendAsync throw to the caller.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(30)
        };

        private const string DeviceIdResource = "Syviria";
        private const string DeviceIdUserName = "DeviceId";

        /// <summary>
        /// Get or create a device ID tied to this Windows installation.
        /// </summary>
        public static string GetDeviceId()
        {
            // Check Credential Manager first
            try
            {
                var vault = new PasswordVault();
                // Retrieve throws when no entry exists, and the empty catch turns that into
                // falling through to generation.
                var credential = vault.Retrieve(DeviceIdResource, DeviceIdUserName);
                // Retrieve alone does not load the secret; RetrievePassword fills Password in
                // before it is read.
                credential.RetrievePassword();
                if (!string.IsNullOrEmpty(credential.Password))
                    return credential.Password;
            }
            catch { }

            // Generate new device ID
            string newId = GenerateDeviceId();

            // Save to Credential Manager
            try
            {
                var vault = new PasswordVault();
                vault.Add(new PasswordCredential(DeviceIdResource, DeviceIdUserName, newId));
            }
            catch (Exception)
            {
                // Silently fail - device ID will be regenerated next launch
            }

            // If saving failed, the caller still gets a usable ID, but a later call will generate
            // a different one.
            return newId;
        }

        /// <summary>
        /// Builds a "d=&lt;id&gt;" query item with the ID percent-encoded, returning an empty
        /// string instead of throwing when the ID is empty or anything fails.
        /// </summary>
        public static string AuthDeviceQueryItem()
        {
            try
            {
                string deviceId = GetDeviceId();
                if (string.IsNullOrEmpty(deviceId))
                    return "";

                string escaped = Uri.EscapeDataString(deviceId);
                return $"d={escaped}";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Prefixes the item with '&amp;' so it can be appended after an existing query string; an
        /// empty item yields an empty string, so nothing dangling is appended.
        /// </summary>
        public static string AuthDeviceQueryParam()
        {
            string item = AuthDeviceQueryItem();
            if (!string.IsNullOrEmpty(item))
                return $"&{item}";
            return "";
        }

        /// <summary>
        /// Joins machine name, current Unix milliseconds and 16 random bytes as lowercase hex, then
        /// hashes the whole string, so the result is 64 lowercase hex characters and the machine
        /// name does not appear in it.
        /// </summary>
        private static string GenerateDeviceId()
        {
            var sb = new StringBuilder();
            sb.Append(Environment.MachineName);
            sb.Append('-');
            sb.Append(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
            sb.Append('-');

            var randomBytes = new byte[16];
            RandomNumberGenerator.Fill(randomBytes);
            sb.Append(Convert.ToHexString(randomBytes).ToLower());

            return Sha256Hex(sb.ToString());
        }

        /// <summary>
        /// Returns the first non-empty token among OAuth, cached onboarding token and vault, or
        /// null when none exists; unlike EnsureHasTokenAsync it never contacts the server.
        /// </summary>
        public static string GetBestAvailableToken()
        {
            // OAuth first
            string oauthToken = App.RetrieveAuthToken();
            if (!string.IsNullOrEmpty(oauthToken)) return oauthToken;

            // Onboarding
            string onboardingToken = PreferencesManager.Shared.OnboardingToken;
            if (!string.IsNullOrEmpty(onboardingToken)) return onboardingToken;

            // Fallback to Vault
            try
            {
                var vault = new PasswordVault();
                var credential = vault.Retrieve(OnboardingTokenResource, OnboardingTokenUserName);
                credential.RetrievePassword();
                if (!string.IsNullOrEmpty(credential.Password))
                {
                    // Caching the vault value lets later calls return at the cached-token step
                    // without opening the vault.
                    PreferencesManager.Shared.OnboardingToken = credential.Password;
                    return credential.Password;
                }
            }
            catch { }

            return null;
        }

        public static bool IsSignedIn() => !string.IsNullOrEmpty(App.RetrieveAuthToken());

        /// <summary>
        /// Looks only at onboarding sources and ignores OAuth; any vault failure, including a
        /// missing entry, reads as false.
        /// </summary>
        public static bool HasOnboardingToken()
        {
            if (!string.IsNullOrEmpty(PreferencesManager.Shared.OnboardingToken)) return true;
            try
            {
                var vault = new PasswordVault();
                var credential = vault.Retrieve(OnboardingTokenResource, OnboardingTokenUserName);
                credential.RetrievePassword();
                return !string.IsNullOrEmpty(credential.Password);
            }
            catch { return false; }
        }

        /// <summary>
        /// Follows the same lookup order as GetBestAvailableToken, but ends by requesting a new
        /// token from the server instead of returning null.
        /// </summary>
        public static async Task<string> EnsureHasTokenAsync()
        {
            // 1. OAuth token
            string oauth = App.RetrieveAuthToken();
            if (!string.IsNullOrEmpty(oauth))
                return oauth;

            // 2. In-memory cached onboarding token (set by SubmitSolutionAsync)
            string cached = PreferencesManager.Shared.OnboardingToken;
            // A cached token is written to the vault on each call through this branch;
            // SaveOnboardingTokenToVault removes any existing entry first, so only one copy is
            // kept.
            if (!string.IsNullOrEmpty(cached))
            {
                // Persist to Credential Manager if not already there
                SaveOnboardingTokenToVault(cached);
                return cached;
            }

            // 3. Persistent Credential Manager onboarding token
            try
            {
                var vault = new PasswordVault();
                var credential = vault.Retrieve(OnboardingTokenResource, OnboardingTokenUserName);
                credential.RetrievePassword();
                if (!string.IsNullOrEmpty(credential.Password))
                {
                    PreferencesManager.Shared.OnboardingToken = credential.Password;
                    return credential.Password;
                }
            }
            catch { }

            // 4. User completed onboarding before but the token was lost.
            if (PreferencesManager.Shared.HasCompletedOnboarding)
            {
                // Once onboarding has completed it is not repeated: callers get this exception
                // rather than a second challenge round.
                throw new InvalidOperationException("Onboarding token exhausted");
            }

            // 5. Fresh install — first-time onboarding
            return await ObtainOnboardingTokenAsync();
        }

        /// <summary>
        /// The steps run in a fixed order because the challenge string the server returns is the
        /// one solved and sent back. The solve runs through Task.Run so the CPU-bound loop does not
        /// block the caller's thread, with the challenge's Index passed as the required number of
        /// leading zero bits.
        /// </summary>
        public static async Task<string> ObtainOnboardingTokenAsync()
        {
            // The ID is read once so the challenge and solution requests carry the same value.
            string deviceId = GetDeviceId();

            // 1. Request challenge from server
            RecordMessage challenge = await RequestChallengeAsync(deviceId);

            // Store the server-detected country on PreferencesManager immediately
            if (!string.IsNullOrEmpty(challenge.Description))
            {
                // Description is stored as the country before solving, so it is kept even if a
                // later step throws.
                PreferencesManager.Shared.Country = challenge.Description;
            }

            // 2. Solve proof-of-work
            var (nonce, hash) = await Task.Run(() => SolveChallenge(challenge.Title, challenge.Index));

            // 3. Submit solution and get onboarding token
            string token = await SubmitSolutionAsync(deviceId, challenge.Title, nonce, hash);

            return token;
        }

        private static async Task<RecordMessage> RequestChallengeAsync(string deviceId)
        {
            // The request body carries only the device ID, in the Name field.
            var request = new Tag { Name = deviceId };
            byte[] requestBytes = request.ToByteArray();

            using var httpRequest = new HttpRequestMessage(HttpMethod.Post, ServerAddress.For("https://service.example/onboarding/challenge"))
            {
                Content = new ByteArrayContent(requestBytes)
            };
            httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");
            httpRequest.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-protobuf"));

            HttpResponseMessage response = await _httpClient.SendAsync(httpRequest);
            // The body is read before the status check so an error response can be parsed for its
            // message.
            byte[] responseBytes = await response.Content.ReadAsByteArrayAsync();

            if (!response.IsSuccessStatusCode)
            {
                // Falls back to the bare status code, for example "HTTP 429", when
                // ParseErrorResponse returns null.
                string errorMessage = ParseErrorResponse(responseBytes) ?? $"HTTP {(int)response.StatusCode}";
                throw new InvalidOperationException($"Challenge request failed: {errorMessage}");
            }

            return RecordMessage.Parser.ParseFrom(responseBytes);
        }

        private static async Task<string> SubmitSolutionAsync(string deviceId, string challenge, long nonce, string hash)
        {
            // Kind carries the challenge, Timestamp the nonce and Summary the hex hash. Build
            // numbers 22000 and above are reported as Windows 11. Location takes the informational
            // version with any '+' suffix cut off, so "1.2.0+abc123" becomes "1.2.0", or "unknown"
            // when the attribute is absent.
            var request = new ExtendedRecordMessage
            {
                Name = deviceId,
                Kind = challenge,
                Timestamp = nonce,
                Summary = hash,
                Tag = Environment.OSVersion.Version.Build >= 22000 ? "Windows 11" : "Windows 10",
                Owner = Environment.OSVersion.Version.ToString(),
                Location = (Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? "unknown").Split('+')[0]
            };

            // Every user language preference is sent, in the order Windows lists them.
            foreach (string lang in GlobalizationPreferences.Languages)
            {
                request.Labels.Add(lang);
            }

            byte[] requestBytes = request.ToByteArray();

            using var httpRequest = new HttpRequestMessage(HttpMethod.Post, ServerAddress.For("https://service.example/onboarding/token"))
            {
                Content = new ByteArrayContent(requestBytes)
            };
            httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-protobuf");
            httpRequest.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/x-protobuf"));

            HttpResponseMessage response = await _httpClient.SendAsync(httpRequest);
            byte[] responseBytes = await response.Content.ReadAsByteArrayAsync();

            if (!response.IsSuccessStatusCode)
            {
                string errorMessage = ParseErrorResponse(responseBytes) ?? $"HTTP {(int)response.StatusCode}";
                throw new InvalidOperationException($"Solution submit failed: {errorMessage}");
            }

            // Code is the onboarding token; it is stored in the vault and in the cache before
            // being returned, so the lookup methods find it afterward.
            var solutionResponse = SummaryMessage.Parser.ParseFrom(responseBytes);

            // Save onboarding token to Windows Credential Manager
            SaveOnboardingTokenToVault(solutionResponse.Code);

            // Also cache in PreferencesManager
            PreferencesManager.Shared.OnboardingToken = solutionResponse.Code;

            return solutionResponse.Code;
        }

        /// <summary>
        /// Tries the body as a SettingsMessage and returns its Label; a message that parses but has
        /// no Label gives an empty string, since protobuf strings default to empty. If parsing
        /// throws, the raw bytes are returned decoded as UTF-8 text.
        /// </summary>
        private static string ParseErrorResponse(byte[] data)
        {
            try
            {
                var response = SettingsMessage.Parser.ParseFrom(data);
                return response.Label;
            }
            catch
            {
                try
                {
                    return Encoding.UTF8.GetString(data);
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Tries nonces 0, 1, 2 and so on, hashing the challenge with the nonce's decimal text
        /// appended (challenge "abc", nonce 17 hashes "abc17"), until the hash has at least
        /// difficulty leading zero bits. Each extra required bit roughly doubles the expected
        /// number of tries.
        /// </summary>
        private static (long nonce, string hash) SolveChallenge(string challenge, int difficulty)
        {
            long nonce = 0;

            while (true)
            {
                string input = challenge + nonce.ToString();
                byte[] hashBytes = Sha256Bytes(input);

                if (VerifyBitDifficulty(hashBytes, difficulty))
                {
                    string hash = Convert.ToHexString(hashBytes).ToLower();
                    return (nonce, hash);
                }

                nonce++;
            }
        }

        /// <summary>
        /// Counts zero bits from the most significant bit of the first byte. Each zero byte adds 8,
        /// and the first non-zero byte adds its own leading zeros and ends the count. With
        /// requiredBits 12, bytes 0x00, 0x0F give 8 + 4 = 12 and return true, while 0x00, 0x1F give
        /// 8 + 3 = 11 and return false.
        /// </summary>
        private static bool VerifyBitDifficulty(byte[] hashBytes, int requiredBits)
        {
            int zeroBits = 0;

            foreach (byte b in hashBytes)
            {
                if (b == 0)
                {
                    zeroBits += 8;
                    if (zeroBits >= requiredBits)
                        return true;
                }
                else
                {
                    int leadingZeroBits = 0;
                    for (int bitPosition = 7; bitPosition >= 0; bitPosition--)
                    {
                        // Bits are tested from 7 down to 0, and the first set bit stops the count.
                        if ((b & (1 << bitPosition)) != 0)
                            break;
                        leadingZeroBits++;
                    }
                    zeroBits += leadingZeroBits;
                    return zeroBits >= requiredBits;
                }
            }

            // Reached only when every byte is zero yet the total is still below requiredBits, or
            // when the array is empty.
            return zeroBits >= requiredBits;
        }

        /// <summary>
        /// Hashes the UTF-8 encoding of the string.
        /// </summary>
        private static byte[] Sha256Bytes(string input)
        {
            byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            return SHA256.HashData(inputBytes);
        }

        private static string Sha256Hex(string input)
        {
            return Convert.ToHexString(Sha256Bytes(input)).ToLower();
        }

        /// <summary>
        /// Removes any existing entry before adding, so the vault ends up holding the new token; a
        /// missing entry makes Retrieve throw, which the inner catch ignores.
        /// </summary>
        private static void SaveOnboardingTokenToVault(string token)
        {
            try
            {
                var vault = new PasswordVault();
                try
                {
                    var existing = vault.Retrieve(OnboardingTokenResource, OnboardingTokenUserName);
                    vault.Remove(existing);
                }
                catch { }

                vault.Add(new PasswordCredential(OnboardingTokenResource, OnboardingTokenUserName, token));
            }
            catch (Exception)
            {
                // In-memory token is still valid for this session
            }
        }
    }
}
