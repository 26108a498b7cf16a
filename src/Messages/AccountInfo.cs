using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace Messages;

[DebuggerDisplay("{ToString(),nq}")]
public sealed class AccountInfo : IMessage<AccountInfo>, IEquatable<AccountInfo>, IDeepCloneable<AccountInfo>, IBufferMessage
{
    private static readonly MessageParser<AccountInfo> parser = new MessageParser<AccountInfo>(() => new AccountInfo());

    private UnknownFieldSet unknownFields;
    private string username = "";
    private string displayName = "";
    private string email = "";
    private string phone = "";

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public static MessageParser<AccountInfo> Parser => parser;

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    MessageDescriptor IMessage.Descriptor => throw new NotSupportedException("descriptors stripped");

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public AccountInfo()
    {
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public AccountInfo(AccountInfo other) : this()
    {
        username = other.username;
        displayName = other.displayName;
        email = other.email;
        phone = other.phone;
        unknownFields = UnknownFieldSet.Clone(other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public AccountInfo Clone()
    {
        return new AccountInfo(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Username
    {
        get { return username; }
        set { username = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string DisplayName
    {
        get { return displayName; }
        set { displayName = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Email
    {
        get { return email; }
        set { email = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public string Phone
    {
        get { return phone; }
        set { phone = ProtoPreconditions.CheckNotNull(value, "value"); }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override bool Equals(object other)
    {
        return Equals(other as AccountInfo);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public bool Equals(AccountInfo other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(other, this))
        {
            return true;
        }
        if (Username != other.Username) return false;
        if (DisplayName != other.DisplayName) return false;
        if (Email != other.Email) return false;
        if (Phone != other.Phone) return false;
        return Equals(unknownFields, other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public override int GetHashCode()
    {
        int hash = 1;
        if (Username.Length != 0) hash ^= Username.GetHashCode();
        if (DisplayName.Length != 0) hash ^= DisplayName.GetHashCode();
        if (Email.Length != 0) hash ^= Email.GetHashCode();
        if (Phone.Length != 0) hash ^= Phone.GetHashCode();
        if (unknownFields != null)
        {
            hash ^= unknownFields.GetHashCode();
        }
        return hash;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void WriteTo(CodedOutputStream output)
    {
        output.WriteRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (Username.Length != 0)
        {
            output.WriteRawTag(10);
            output.WriteString(Username);
        }
        if (DisplayName.Length != 0)
        {
            output.WriteRawTag(18);
            output.WriteString(DisplayName);
        }
        if (Email.Length != 0)
        {
            output.WriteRawTag(26);
            output.WriteString(Email);
        }
        if (Phone.Length != 0)
        {
            output.WriteRawTag(34);
            output.WriteString(Phone);
        }
        if (unknownFields != null)
        {
            unknownFields.WriteTo(ref output);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public int CalculateSize()
    {
        int size = 0;
        if (Username.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Username);
        if (DisplayName.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(DisplayName);
        if (Email.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Email);
        if (Phone.Length != 0) size += 1 + CodedOutputStream.ComputeStringSize(Phone);
        if (unknownFields != null)
        {
            size += unknownFields.CalculateSize();
        }
        return size;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(AccountInfo other)
    {
        if (other == null)
        {
            return;
        }
        if (other.Username.Length != 0) Username = other.Username;
        if (other.DisplayName.Length != 0) DisplayName = other.DisplayName;
        if (other.Email.Length != 0) Email = other.Email;
        if (other.Phone.Length != 0) Phone = other.Phone;
        unknownFields = UnknownFieldSet.MergeFrom(unknownFields, other.unknownFields);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    public void MergeFrom(CodedInputStream input)
    {
        input.ReadRawMessage(this);
    }

    [DebuggerNonUserCode]
    [GeneratedCode("protoc", null)]
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tagValue;
        while ((tagValue = input.ReadTag()) != 0)
        {
            if ((tagValue & 7) == 4)
            {
                return;
            }
            switch (tagValue)
            {
                case 10:
                    Username = input.ReadString();
                    break;
                case 18:
                    DisplayName = input.ReadString();
                    break;
                case 26:
                    Email = input.ReadString();
                    break;
                case 34:
                    Phone = input.ReadString();
                    break;
                default:
                    unknownFields = UnknownFieldSet.MergeFieldFrom(unknownFields, ref input);
                    break;
            }
        }
    }
}
