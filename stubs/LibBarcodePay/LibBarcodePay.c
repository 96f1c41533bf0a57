/* Stand-in for the vendor's native LibBarcodePay.dll (RsaEncrypt, LibVersion; shapes in
 * 002_dorredex/src/GInit.cs:33-37): real RSA encryption of the legacy request_data with the
 * PayGateway stand-in's public key (stubs/PayGateway/keys/gateway_public.b64, compiled in as
 * GATEWAY_PUBKEY_B64), handed on to OpenSSL's libcrypto.
 * Output: base64 of the RSA PKCS#1 v1.5 blocks of the input cut in 117-byte pieces. */
#include <string.h>
#include <openssl/evp.h>
#include <openssl/x509.h>

#ifndef GATEWAY_PUBKEY_B64
#error "build with -DGATEWAY_PUBKEY_B64=\"<base64 SubjectPublicKeyInfo>\""
#endif

static EVP_PKEY *load_key(void)
{
    static const char b64[] = GATEWAY_PUBKEY_B64;
    unsigned char der[1024];
    int n = EVP_DecodeBlock(der, (const unsigned char *)b64, (int)strlen(b64));
    if (n <= 0) return NULL;
    const unsigned char *p = der;
    return d2i_PUBKEY(NULL, &p, n);
}

/* Win32 BOOL: nonzero on success; cipherOut gets a NUL-terminated base64 string. */
int RsaEncrypt(const char *data, char *cipherOut, int size)
{
    int ok = 0;
    if (cipherOut == NULL || size <= 0) return 0;
    cipherOut[0] = '\0';
    if (data == NULL) return 0;
    EVP_PKEY *key = load_key();
    if (key == NULL) return 0;
    int klen = EVP_PKEY_size(key), chunk = klen - 11;
    size_t len = strlen(data), blocks = (len + chunk - 1) / chunk;
    size_t clen = blocks * (size_t)klen;
    if (4 * ((clen + 2) / 3) + 1 > (size_t)size) goto done;
    unsigned char *cipher = OPENSSL_malloc(clen ? clen : 1);
    EVP_PKEY_CTX *ctx = EVP_PKEY_CTX_new(key, NULL);
    if (cipher == NULL || ctx == NULL || EVP_PKEY_encrypt_init(ctx) <= 0
        || EVP_PKEY_CTX_set_rsa_padding(ctx, RSA_PKCS1_PADDING) <= 0) goto fail;
    for (size_t i = 0; i < blocks; i++) {
        size_t in = len - i * chunk < (size_t)chunk ? len - i * chunk : (size_t)chunk;
        size_t outl = klen;
        if (EVP_PKEY_encrypt(ctx, cipher + i * klen, &outl,
                             (const unsigned char *)data + i * chunk, in) <= 0 || outl != (size_t)klen)
            goto fail;
    }
    EVP_EncodeBlock((unsigned char *)cipherOut, cipher, (int)clen);
    ok = 1;
fail:
    EVP_PKEY_CTX_free(ctx);
    OPENSSL_free(cipher);
done:
    EVP_PKEY_free(key);
    return ok;
}

void LibVersion(char *out, int size)
{
    static const char ver[] = "LibBarcodePay 1.0.0 (stand-in)";
    if (out == NULL || size <= 0) return;
    strncpy(out, ver, (size_t)size - 1);
    out[size - 1] = '\0';
}
