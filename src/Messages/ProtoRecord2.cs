using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Messages
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class ProtoRecord2 : IMessage<ProtoRecord2>, IMessage, IEquatable<ProtoRecord2>, IDeepCloneable<ProtoRecord2>, IBufferMessage
    {
        private static readonly MessageParser<ProtoRecord2> _parser = new MessageParser<ProtoRecord2>(() => new ProtoRecord2());
        private static readonly FieldCodec<LanguageIdentifier> _repeated_extras_codec =
            FieldCodec.ForEnum(634u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<SensorReading> _repeated_items_codec = FieldCodec.ForMessage(642u, SensorReading.Parser);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_attachments_codec =
            FieldCodec.ForEnum(650u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<BrowserType> _repeated_tags_codec =
            FieldCodec.ForEnum(658u, x => (int)x, x => (BrowserType)x);
        private static readonly FieldCodec<int> _repeated_counts_codec = FieldCodec.ForInt32(666u);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_parts_codec =
            FieldCodec.ForEnum(674u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_notes_codec =
            FieldCodec.ForEnum(682u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<string> _repeated_aliases_codec = FieldCodec.ForString(690u);
        private static readonly FieldCodec<string> _repeated_tokens_codec = FieldCodec.ForString(698u);
        private static readonly FieldCodec<string> _repeated_comments_codec = FieldCodec.ForString(706u);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_entries_codec =
            FieldCodec.ForEnum(714u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<LanguageIdentifier> _repeated_revisions_codec =
            FieldCodec.ForEnum(722u, x => (int)x, x => (LanguageIdentifier)x);
        private static readonly FieldCodec<Envelope> _repeated_blocks_codec = FieldCodec.ForMessage(730u, Envelope.Parser);
        private static readonly FieldCodec<BrowserType> _repeated_badges_codec =
            FieldCodec.ForEnum(738u, x => (int)x, x => (BrowserType)x);
        private static readonly FieldCodec<SyncRecord> _repeated_sections_codec = FieldCodec.ForMessage(746u, SyncRecord.Parser);

        private UnknownFieldSet _unknownFields;
        private LanguageIdentifier kind_;
        private LanguageIdentifier role_;
        private LanguageIdentifier status_;
        private LanguageIdentifier scope_;
        private LanguageIdentifier level_;
        private LanguageIdentifier source_;
        private LanguageIdentifier target_;
        private LanguageIdentifier origin_;
        private LanguageIdentifier tier_;
        private LanguageIdentifier format_;
        private LanguageIdentifier route_;
        private LanguageIdentifier layout_;
        private LanguageIdentifier region_;
        private LanguageIdentifier zone_;
        private LanguageIdentifier channel_;
        private LanguageIdentifier lane_;
        private LanguageIdentifier group_;
        private LanguageIdentifier category_;
        private LanguageIdentifier rank_;
        private LanguageIdentifier owner_;
        private LanguageIdentifier editor_;
        private LanguageIdentifier reviewer_;
        private LanguageIdentifier approver_;
        private global::App.Messages.ScriptIdentifier severity_;
        private DiscoverySource2 variant_;
        private bool enabled_;
        private bool visible_;
        private bool locked_;
        private bool active_;
        private bool hidden_;
        private bool muted_;
        private bool archived_;
        private bool shared_;
        private bool starred_;
        private bool deleted_;
        private bool draft_;
        private bool isPublic_;
        private bool verified_;
        private bool cached_;
        private bool expired_;
        private bool synced_;
        private bool paused_;
        private bool queued_;
        private bool isRequired_;
        private bool isLegacy_;
        private bool isRemote_;
        private bool isCompressed_;
        private bool isIndexed_;
        private bool isImported_;
        private bool isArchivedFlag_;
        private bool isTimed_;
        private bool isSilent_;
        private bool isDefault_;
        private bool isEditable_;
        private bool isReadOnly_;
        private bool isNotified_;
        private bool isExported_;
        private bool isStrict_;
        private bool isLocal_;
        private bool isConfirmed_;
        private int size_;
        private int retries_;
        private int offset_;
        private string title_ = "";
        private string subtitle_ = "";
        private string summary_ = "";
        private string path_ = "";
        private string identifier_ = "";
        private string code2_ = "";
        private long created_;
        private long started_;
        private long finished_;
        private long expires_;
        private long modified_;
        private long timeout_;
        private long deadline_;
        private long elapsed_;
        private long duration_;
        private readonly RepeatedField<LanguageIdentifier> extras_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<SensorReading> items_ = new RepeatedField<SensorReading>();
        private readonly RepeatedField<LanguageIdentifier> attachments_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<BrowserType> tags_ = new RepeatedField<BrowserType>();
        private readonly RepeatedField<int> counts_ = new RepeatedField<int>();
        private readonly RepeatedField<LanguageIdentifier> parts_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<LanguageIdentifier> notes_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<string> aliases_ = new RepeatedField<string>();
        private readonly RepeatedField<string> tokens_ = new RepeatedField<string>();
        private readonly RepeatedField<string> comments_ = new RepeatedField<string>();
        private readonly RepeatedField<LanguageIdentifier> entries_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<LanguageIdentifier> revisions_ = new RepeatedField<LanguageIdentifier>();
        private readonly RepeatedField<Envelope> blocks_ = new RepeatedField<Envelope>();
        private readonly RepeatedField<BrowserType> badges_ = new RepeatedField<BrowserType>();
        private readonly RepeatedField<SyncRecord> sections_ = new RepeatedField<SyncRecord>();

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<ProtoRecord2> Parser => _parser;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor =>
            throw new NotSupportedException("descriptors stripped");

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ProtoRecord2()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ProtoRecord2(ProtoRecord2 other) : this()
        {
            kind_ = other.kind_;
            role_ = other.role_;
            status_ = other.status_;
            scope_ = other.scope_;
            level_ = other.level_;
            source_ = other.source_;
            target_ = other.target_;
            origin_ = other.origin_;
            tier_ = other.tier_;
            format_ = other.format_;
            route_ = other.route_;
            layout_ = other.layout_;
            region_ = other.region_;
            zone_ = other.zone_;
            channel_ = other.channel_;
            lane_ = other.lane_;
            group_ = other.group_;
            category_ = other.category_;
            rank_ = other.rank_;
            owner_ = other.owner_;
            editor_ = other.editor_;
            reviewer_ = other.reviewer_;
            approver_ = other.approver_;
            severity_ = other.severity_;
            variant_ = other.variant_;
            enabled_ = other.enabled_;
            visible_ = other.visible_;
            locked_ = other.locked_;
            active_ = other.active_;
            hidden_ = other.hidden_;
            muted_ = other.muted_;
            archived_ = other.archived_;
            shared_ = other.shared_;
            starred_ = other.starred_;
            deleted_ = other.deleted_;
            draft_ = other.draft_;
            isPublic_ = other.isPublic_;
            verified_ = other.verified_;
            cached_ = other.cached_;
            expired_ = other.expired_;
            synced_ = other.synced_;
            paused_ = other.paused_;
            queued_ = other.queued_;
            isRequired_ = other.isRequired_;
            isLegacy_ = other.isLegacy_;
            isRemote_ = other.isRemote_;
            isCompressed_ = other.isCompressed_;
            isIndexed_ = other.isIndexed_;
            isImported_ = other.isImported_;
            isArchivedFlag_ = other.isArchivedFlag_;
            isTimed_ = other.isTimed_;
            isSilent_ = other.isSilent_;
            isDefault_ = other.isDefault_;
            isEditable_ = other.isEditable_;
            isReadOnly_ = other.isReadOnly_;
            isNotified_ = other.isNotified_;
            isExported_ = other.isExported_;
            isStrict_ = other.isStrict_;
            isLocal_ = other.isLocal_;
            isConfirmed_ = other.isConfirmed_;
            size_ = other.size_;
            retries_ = other.retries_;
            offset_ = other.offset_;
            title_ = other.title_;
            subtitle_ = other.subtitle_;
            summary_ = other.summary_;
            path_ = other.path_;
            identifier_ = other.identifier_;
            code2_ = other.code2_;
            created_ = other.created_;
            started_ = other.started_;
            finished_ = other.finished_;
            expires_ = other.expires_;
            modified_ = other.modified_;
            timeout_ = other.timeout_;
            deadline_ = other.deadline_;
            elapsed_ = other.elapsed_;
            duration_ = other.duration_;
            extras_ = other.extras_.Clone();
            items_ = other.items_.Clone();
            attachments_ = other.attachments_.Clone();
            tags_ = other.tags_.Clone();
            counts_ = other.counts_.Clone();
            parts_ = other.parts_.Clone();
            notes_ = other.notes_.Clone();
            aliases_ = other.aliases_.Clone();
            tokens_ = other.tokens_.Clone();
            comments_ = other.comments_.Clone();
            entries_ = other.entries_.Clone();
            revisions_ = other.revisions_.Clone();
            blocks_ = other.blocks_.Clone();
            badges_ = other.badges_.Clone();
            sections_ = other.sections_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public ProtoRecord2 Clone()
        {
            return new ProtoRecord2(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Kind
        {
            get { return kind_; }
            set { kind_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Role
        {
            get { return role_; }
            set { role_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Status
        {
            get { return status_; }
            set { status_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Scope
        {
            get { return scope_; }
            set { scope_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Level
        {
            get { return level_; }
            set { level_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Source
        {
            get { return source_; }
            set { source_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Target
        {
            get { return target_; }
            set { target_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Origin
        {
            get { return origin_; }
            set { origin_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Tier
        {
            get { return tier_; }
            set { tier_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Format
        {
            get { return format_; }
            set { format_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Route
        {
            get { return route_; }
            set { route_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Layout
        {
            get { return layout_; }
            set { layout_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Region
        {
            get { return region_; }
            set { region_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Zone
        {
            get { return zone_; }
            set { zone_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Channel
        {
            get { return channel_; }
            set { channel_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Lane
        {
            get { return lane_; }
            set { lane_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Group
        {
            get { return group_; }
            set { group_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Category
        {
            get { return category_; }
            set { category_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Rank
        {
            get { return rank_; }
            set { rank_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Owner
        {
            get { return owner_; }
            set { owner_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Editor
        {
            get { return editor_; }
            set { editor_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Reviewer
        {
            get { return reviewer_; }
            set { reviewer_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public LanguageIdentifier Approver
        {
            get { return approver_; }
            set { approver_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::App.Messages.ScriptIdentifier Severity
        {
            get { return severity_; }
            set { severity_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public DiscoverySource2 Variant
        {
            get { return variant_; }
            set { variant_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Enabled
        {
            get { return enabled_; }
            set { enabled_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Visible
        {
            get { return visible_; }
            set { visible_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Locked
        {
            get { return locked_; }
            set { locked_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Active
        {
            get { return active_; }
            set { active_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Hidden
        {
            get { return hidden_; }
            set { hidden_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Muted
        {
            get { return muted_; }
            set { muted_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Archived
        {
            get { return archived_; }
            set { archived_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Shared
        {
            get { return shared_; }
            set { shared_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Starred
        {
            get { return starred_; }
            set { starred_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Deleted
        {
            get { return deleted_; }
            set { deleted_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Draft
        {
            get { return draft_; }
            set { draft_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsPublic
        {
            get { return isPublic_; }
            set { isPublic_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Verified
        {
            get { return verified_; }
            set { verified_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Cached
        {
            get { return cached_; }
            set { cached_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Expired
        {
            get { return expired_; }
            set { expired_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Synced
        {
            get { return synced_; }
            set { synced_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Paused
        {
            get { return paused_; }
            set { paused_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Queued
        {
            get { return queued_; }
            set { queued_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsRequired
        {
            get { return isRequired_; }
            set { isRequired_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsLegacy
        {
            get { return isLegacy_; }
            set { isLegacy_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsRemote
        {
            get { return isRemote_; }
            set { isRemote_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsCompressed
        {
            get { return isCompressed_; }
            set { isCompressed_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsIndexed
        {
            get { return isIndexed_; }
            set { isIndexed_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsImported
        {
            get { return isImported_; }
            set { isImported_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsArchivedFlag
        {
            get { return isArchivedFlag_; }
            set { isArchivedFlag_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsTimed
        {
            get { return isTimed_; }
            set { isTimed_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsSilent
        {
            get { return isSilent_; }
            set { isSilent_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsDefault
        {
            get { return isDefault_; }
            set { isDefault_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsEditable
        {
            get { return isEditable_; }
            set { isEditable_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsReadOnly
        {
            get { return isReadOnly_; }
            set { isReadOnly_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsNotified
        {
            get { return isNotified_; }
            set { isNotified_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsExported
        {
            get { return isExported_; }
            set { isExported_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsStrict
        {
            get { return isStrict_; }
            set { isStrict_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsLocal
        {
            get { return isLocal_; }
            set { isLocal_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsConfirmed
        {
            get { return isConfirmed_; }
            set { isConfirmed_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Size
        {
            get { return size_; }
            set { size_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Retries
        {
            get { return retries_; }
            set { retries_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int Offset
        {
            get { return offset_; }
            set { offset_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Title
        {
            get { return title_; }
            set { title_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Subtitle
        {
            get { return subtitle_; }
            set { subtitle_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Summary
        {
            get { return summary_; }
            set { summary_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Path
        {
            get { return path_; }
            set { path_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Identifier
        {
            get { return identifier_; }
            set { identifier_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string Code2
        {
            get { return code2_; }
            set { code2_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Created
        {
            get { return created_; }
            set { created_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Started
        {
            get { return started_; }
            set { started_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Finished
        {
            get { return finished_; }
            set { finished_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Expires
        {
            get { return expires_; }
            set { expires_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Modified
        {
            get { return modified_; }
            set { modified_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Timeout
        {
            get { return timeout_; }
            set { timeout_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Deadline
        {
            get { return deadline_; }
            set { deadline_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Elapsed
        {
            get { return elapsed_; }
            set { elapsed_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Duration
        {
            get { return duration_; }
            set { duration_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Extras
        {
            get { return extras_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<SensorReading> Items
        {
            get { return items_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Attachments
        {
            get { return attachments_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<BrowserType> Tags
        {
            get { return tags_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<int> Counts
        {
            get { return counts_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Parts
        {
            get { return parts_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Notes
        {
            get { return notes_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Aliases
        {
            get { return aliases_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Tokens
        {
            get { return tokens_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<string> Comments
        {
            get { return comments_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Entries
        {
            get { return entries_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<LanguageIdentifier> Revisions
        {
            get { return revisions_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<Envelope> Blocks
        {
            get { return blocks_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<BrowserType> Badges
        {
            get { return badges_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public RepeatedField<SyncRecord> Sections
        {
            get { return sections_; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as ProtoRecord2);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(ProtoRecord2 other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (Kind != other.Kind) return false;
            if (Role != other.Role) return false;
            if (Status != other.Status) return false;
            if (Scope != other.Scope) return false;
            if (Level != other.Level) return false;
            if (Source != other.Source) return false;
            if (Target != other.Target) return false;
            if (Origin != other.Origin) return false;
            if (Tier != other.Tier) return false;
            if (Format != other.Format) return false;
            if (Route != other.Route) return false;
            if (Layout != other.Layout) return false;
            if (Region != other.Region) return false;
            if (Zone != other.Zone) return false;
            if (Channel != other.Channel) return false;
            if (Lane != other.Lane) return false;
            if (Group != other.Group) return false;
            if (Category != other.Category) return false;
            if (Rank != other.Rank) return false;
            if (Owner != other.Owner) return false;
            if (Editor != other.Editor) return false;
            if (Reviewer != other.Reviewer) return false;
            if (Approver != other.Approver) return false;
            if (Severity != other.Severity) return false;
            if (Variant != other.Variant) return false;
            if (Enabled != other.Enabled) return false;
            if (Visible != other.Visible) return false;
            if (Locked != other.Locked) return false;
            if (Active != other.Active) return false;
            if (Hidden != other.Hidden) return false;
            if (Muted != other.Muted) return false;
            if (Archived != other.Archived) return false;
            if (Shared != other.Shared) return false;
            if (Starred != other.Starred) return false;
            if (Deleted != other.Deleted) return false;
            if (Draft != other.Draft) return false;
            if (IsPublic != other.IsPublic) return false;
            if (Verified != other.Verified) return false;
            if (Cached != other.Cached) return false;
            if (Expired != other.Expired) return false;
            if (Synced != other.Synced) return false;
            if (Paused != other.Paused) return false;
            if (Queued != other.Queued) return false;
            if (IsRequired != other.IsRequired) return false;
            if (IsLegacy != other.IsLegacy) return false;
            if (IsRemote != other.IsRemote) return false;
            if (IsCompressed != other.IsCompressed) return false;
            if (IsIndexed != other.IsIndexed) return false;
            if (IsImported != other.IsImported) return false;
            if (IsArchivedFlag != other.IsArchivedFlag) return false;
            if (IsTimed != other.IsTimed) return false;
            if (IsSilent != other.IsSilent) return false;
            if (IsDefault != other.IsDefault) return false;
            if (IsEditable != other.IsEditable) return false;
            if (IsReadOnly != other.IsReadOnly) return false;
            if (IsNotified != other.IsNotified) return false;
            if (IsExported != other.IsExported) return false;
            if (IsStrict != other.IsStrict) return false;
            if (IsLocal != other.IsLocal) return false;
            if (IsConfirmed != other.IsConfirmed) return false;
            if (Size != other.Size) return false;
            if (Retries != other.Retries) return false;
            if (Offset != other.Offset) return false;
            if (Title != other.Title) return false;
            if (Subtitle != other.Subtitle) return false;
            if (Summary != other.Summary) return false;
            if (Path != other.Path) return false;
            if (Identifier != other.Identifier) return false;
            if (Code2 != other.Code2) return false;
            if (Created != other.Created) return false;
            if (Started != other.Started) return false;
            if (Finished != other.Finished) return false;
            if (Expires != other.Expires) return false;
            if (Modified != other.Modified) return false;
            if (Timeout != other.Timeout) return false;
            if (Deadline != other.Deadline) return false;
            if (Elapsed != other.Elapsed) return false;
            if (Duration != other.Duration) return false;
            if (!extras_.Equals(other.extras_)) return false;
            if (!items_.Equals(other.items_)) return false;
            if (!attachments_.Equals(other.attachments_)) return false;
            if (!tags_.Equals(other.tags_)) return false;
            if (!counts_.Equals(other.counts_)) return false;
            if (!parts_.Equals(other.parts_)) return false;
            if (!notes_.Equals(other.notes_)) return false;
            if (!aliases_.Equals(other.aliases_)) return false;
            if (!tokens_.Equals(other.tokens_)) return false;
            if (!comments_.Equals(other.comments_)) return false;
            if (!entries_.Equals(other.entries_)) return false;
            if (!revisions_.Equals(other.revisions_)) return false;
            if (!blocks_.Equals(other.blocks_)) return false;
            if (!badges_.Equals(other.badges_)) return false;
            if (!sections_.Equals(other.sections_)) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Kind != 0) hash ^= Kind.GetHashCode();
            if (Role != 0) hash ^= Role.GetHashCode();
            if (Status != 0) hash ^= Status.GetHashCode();
            if (Scope != 0) hash ^= Scope.GetHashCode();
            if (Level != 0) hash ^= Level.GetHashCode();
            if (Source != 0) hash ^= Source.GetHashCode();
            if (Target != 0) hash ^= Target.GetHashCode();
            if (Origin != 0) hash ^= Origin.GetHashCode();
            if (Tier != 0) hash ^= Tier.GetHashCode();
            if (Format != 0) hash ^= Format.GetHashCode();
            if (Route != 0) hash ^= Route.GetHashCode();
            if (Layout != 0) hash ^= Layout.GetHashCode();
            if (Region != 0) hash ^= Region.GetHashCode();
            if (Zone != 0) hash ^= Zone.GetHashCode();
            if (Channel != 0) hash ^= Channel.GetHashCode();
            if (Lane != 0) hash ^= Lane.GetHashCode();
            if (Group != 0) hash ^= Group.GetHashCode();
            if (Category != 0) hash ^= Category.GetHashCode();
            if (Rank != 0) hash ^= Rank.GetHashCode();
            if (Owner != 0) hash ^= Owner.GetHashCode();
            if (Editor != 0) hash ^= Editor.GetHashCode();
            if (Reviewer != 0) hash ^= Reviewer.GetHashCode();
            if (Approver != 0) hash ^= Approver.GetHashCode();
            if (Severity != 0) hash ^= Severity.GetHashCode();
            if (Variant != 0) hash ^= Variant.GetHashCode();
            if (Enabled != false) hash ^= Enabled.GetHashCode();
            if (Visible != false) hash ^= Visible.GetHashCode();
            if (Locked != false) hash ^= Locked.GetHashCode();
            if (Active != false) hash ^= Active.GetHashCode();
            if (Hidden != false) hash ^= Hidden.GetHashCode();
            if (Muted != false) hash ^= Muted.GetHashCode();
            if (Archived != false) hash ^= Archived.GetHashCode();
            if (Shared != false) hash ^= Shared.GetHashCode();
            if (Starred != false) hash ^= Starred.GetHashCode();
            if (Deleted != false) hash ^= Deleted.GetHashCode();
            if (Draft != false) hash ^= Draft.GetHashCode();
            if (IsPublic != false) hash ^= IsPublic.GetHashCode();
            if (Verified != false) hash ^= Verified.GetHashCode();
            if (Cached != false) hash ^= Cached.GetHashCode();
            if (Expired != false) hash ^= Expired.GetHashCode();
            if (Synced != false) hash ^= Synced.GetHashCode();
            if (Paused != false) hash ^= Paused.GetHashCode();
            if (Queued != false) hash ^= Queued.GetHashCode();
            if (IsRequired != false) hash ^= IsRequired.GetHashCode();
            if (IsLegacy != false) hash ^= IsLegacy.GetHashCode();
            if (IsRemote != false) hash ^= IsRemote.GetHashCode();
            if (IsCompressed != false) hash ^= IsCompressed.GetHashCode();
            if (IsIndexed != false) hash ^= IsIndexed.GetHashCode();
            if (IsImported != false) hash ^= IsImported.GetHashCode();
            if (IsArchivedFlag != false) hash ^= IsArchivedFlag.GetHashCode();
            if (IsTimed != false) hash ^= IsTimed.GetHashCode();
            if (IsSilent != false) hash ^= IsSilent.GetHashCode();
            if (IsDefault != false) hash ^= IsDefault.GetHashCode();
            if (IsEditable != false) hash ^= IsEditable.GetHashCode();
            if (IsReadOnly != false) hash ^= IsReadOnly.GetHashCode();
            if (IsNotified != false) hash ^= IsNotified.GetHashCode();
            if (IsExported != false) hash ^= IsExported.GetHashCode();
            if (IsStrict != false) hash ^= IsStrict.GetHashCode();
            if (IsLocal != false) hash ^= IsLocal.GetHashCode();
            if (IsConfirmed != false) hash ^= IsConfirmed.GetHashCode();
            if (Size != 0) hash ^= Size.GetHashCode();
            if (Retries != 0) hash ^= Retries.GetHashCode();
            if (Offset != 0) hash ^= Offset.GetHashCode();
            if (Title.Length != 0) hash ^= Title.GetHashCode();
            if (Subtitle.Length != 0) hash ^= Subtitle.GetHashCode();
            if (Summary.Length != 0) hash ^= Summary.GetHashCode();
            if (Path.Length != 0) hash ^= Path.GetHashCode();
            if (Identifier.Length != 0) hash ^= Identifier.GetHashCode();
            if (Code2.Length != 0) hash ^= Code2.GetHashCode();
            if (Created != 0L) hash ^= Created.GetHashCode();
            if (Started != 0L) hash ^= Started.GetHashCode();
            if (Finished != 0L) hash ^= Finished.GetHashCode();
            if (Expires != 0L) hash ^= Expires.GetHashCode();
            if (Modified != 0L) hash ^= Modified.GetHashCode();
            if (Timeout != 0L) hash ^= Timeout.GetHashCode();
            if (Deadline != 0L) hash ^= Deadline.GetHashCode();
            if (Elapsed != 0L) hash ^= Elapsed.GetHashCode();
            if (Duration != 0L) hash ^= Duration.GetHashCode();
            hash ^= extras_.GetHashCode();
            hash ^= items_.GetHashCode();
            hash ^= attachments_.GetHashCode();
            hash ^= tags_.GetHashCode();
            hash ^= counts_.GetHashCode();
            hash ^= parts_.GetHashCode();
            hash ^= notes_.GetHashCode();
            hash ^= aliases_.GetHashCode();
            hash ^= tokens_.GetHashCode();
            hash ^= comments_.GetHashCode();
            hash ^= entries_.GetHashCode();
            hash ^= revisions_.GetHashCode();
            hash ^= blocks_.GetHashCode();
            hash ^= badges_.GetHashCode();
            hash ^= sections_.GetHashCode();
            if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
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
            if (Kind != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)Kind);
            }
            if (Role != 0)
            {
                output.WriteRawTag(16);
                output.WriteEnum((int)Role);
            }
            if (Status != 0)
            {
                output.WriteRawTag(24);
                output.WriteEnum((int)Status);
            }
            if (Scope != 0)
            {
                output.WriteRawTag(32);
                output.WriteEnum((int)Scope);
            }
            if (Level != 0)
            {
                output.WriteRawTag(40);
                output.WriteEnum((int)Level);
            }
            if (Source != 0)
            {
                output.WriteRawTag(48);
                output.WriteEnum((int)Source);
            }
            if (Target != 0)
            {
                output.WriteRawTag(56);
                output.WriteEnum((int)Target);
            }
            if (Origin != 0)
            {
                output.WriteRawTag(64);
                output.WriteEnum((int)Origin);
            }
            if (Tier != 0)
            {
                output.WriteRawTag(72);
                output.WriteEnum((int)Tier);
            }
            if (Format != 0)
            {
                output.WriteRawTag(80);
                output.WriteEnum((int)Format);
            }
            if (Route != 0)
            {
                output.WriteRawTag(88);
                output.WriteEnum((int)Route);
            }
            if (Layout != 0)
            {
                output.WriteRawTag(96);
                output.WriteEnum((int)Layout);
            }
            if (Region != 0)
            {
                output.WriteRawTag(104);
                output.WriteEnum((int)Region);
            }
            if (Zone != 0)
            {
                output.WriteRawTag(112);
                output.WriteEnum((int)Zone);
            }
            if (Channel != 0)
            {
                output.WriteRawTag(120);
                output.WriteEnum((int)Channel);
            }
            if (Lane != 0)
            {
                output.WriteRawTag(128, 1);
                output.WriteEnum((int)Lane);
            }
            if (Group != 0)
            {
                output.WriteRawTag(136, 1);
                output.WriteEnum((int)Group);
            }
            if (Category != 0)
            {
                output.WriteRawTag(144, 1);
                output.WriteEnum((int)Category);
            }
            if (Rank != 0)
            {
                output.WriteRawTag(152, 1);
                output.WriteEnum((int)Rank);
            }
            if (Owner != 0)
            {
                output.WriteRawTag(160, 1);
                output.WriteEnum((int)Owner);
            }
            if (Editor != 0)
            {
                output.WriteRawTag(168, 1);
                output.WriteEnum((int)Editor);
            }
            if (Reviewer != 0)
            {
                output.WriteRawTag(176, 1);
                output.WriteEnum((int)Reviewer);
            }
            if (Approver != 0)
            {
                output.WriteRawTag(184, 1);
                output.WriteEnum((int)Approver);
            }
            if (Severity != 0)
            {
                output.WriteRawTag(192, 1);
                output.WriteEnum((int)Severity);
            }
            if (Variant != 0)
            {
                output.WriteRawTag(200, 1);
                output.WriteEnum((int)Variant);
            }
            if (Enabled != false)
            {
                output.WriteRawTag(208, 1);
                output.WriteBool(Enabled);
            }
            if (Visible != false)
            {
                output.WriteRawTag(216, 1);
                output.WriteBool(Visible);
            }
            if (Locked != false)
            {
                output.WriteRawTag(224, 1);
                output.WriteBool(Locked);
            }
            if (Active != false)
            {
                output.WriteRawTag(232, 1);
                output.WriteBool(Active);
            }
            if (Hidden != false)
            {
                output.WriteRawTag(240, 1);
                output.WriteBool(Hidden);
            }
            if (Muted != false)
            {
                output.WriteRawTag(248, 1);
                output.WriteBool(Muted);
            }
            if (Archived != false)
            {
                output.WriteRawTag(128, 2);
                output.WriteBool(Archived);
            }
            if (Shared != false)
            {
                output.WriteRawTag(136, 2);
                output.WriteBool(Shared);
            }
            if (Starred != false)
            {
                output.WriteRawTag(144, 2);
                output.WriteBool(Starred);
            }
            if (Deleted != false)
            {
                output.WriteRawTag(152, 2);
                output.WriteBool(Deleted);
            }
            if (Draft != false)
            {
                output.WriteRawTag(160, 2);
                output.WriteBool(Draft);
            }
            if (IsPublic != false)
            {
                output.WriteRawTag(168, 2);
                output.WriteBool(IsPublic);
            }
            if (Verified != false)
            {
                output.WriteRawTag(176, 2);
                output.WriteBool(Verified);
            }
            if (Cached != false)
            {
                output.WriteRawTag(184, 2);
                output.WriteBool(Cached);
            }
            if (Expired != false)
            {
                output.WriteRawTag(192, 2);
                output.WriteBool(Expired);
            }
            if (Synced != false)
            {
                output.WriteRawTag(200, 2);
                output.WriteBool(Synced);
            }
            if (Paused != false)
            {
                output.WriteRawTag(208, 2);
                output.WriteBool(Paused);
            }
            if (Queued != false)
            {
                output.WriteRawTag(216, 2);
                output.WriteBool(Queued);
            }
            if (IsRequired != false)
            {
                output.WriteRawTag(224, 2);
                output.WriteBool(IsRequired);
            }
            if (IsLegacy != false)
            {
                output.WriteRawTag(232, 2);
                output.WriteBool(IsLegacy);
            }
            if (IsRemote != false)
            {
                output.WriteRawTag(240, 2);
                output.WriteBool(IsRemote);
            }
            if (IsCompressed != false)
            {
                output.WriteRawTag(248, 2);
                output.WriteBool(IsCompressed);
            }
            if (IsIndexed != false)
            {
                output.WriteRawTag(128, 3);
                output.WriteBool(IsIndexed);
            }
            if (IsImported != false)
            {
                output.WriteRawTag(136, 3);
                output.WriteBool(IsImported);
            }
            if (IsArchivedFlag != false)
            {
                output.WriteRawTag(144, 3);
                output.WriteBool(IsArchivedFlag);
            }
            if (IsTimed != false)
            {
                output.WriteRawTag(152, 3);
                output.WriteBool(IsTimed);
            }
            if (IsSilent != false)
            {
                output.WriteRawTag(160, 3);
                output.WriteBool(IsSilent);
            }
            if (IsDefault != false)
            {
                output.WriteRawTag(168, 3);
                output.WriteBool(IsDefault);
            }
            if (IsEditable != false)
            {
                output.WriteRawTag(176, 3);
                output.WriteBool(IsEditable);
            }
            if (IsReadOnly != false)
            {
                output.WriteRawTag(184, 3);
                output.WriteBool(IsReadOnly);
            }
            if (IsNotified != false)
            {
                output.WriteRawTag(192, 3);
                output.WriteBool(IsNotified);
            }
            if (IsExported != false)
            {
                output.WriteRawTag(200, 3);
                output.WriteBool(IsExported);
            }
            if (IsStrict != false)
            {
                output.WriteRawTag(208, 3);
                output.WriteBool(IsStrict);
            }
            if (IsLocal != false)
            {
                output.WriteRawTag(216, 3);
                output.WriteBool(IsLocal);
            }
            if (IsConfirmed != false)
            {
                output.WriteRawTag(224, 3);
                output.WriteBool(IsConfirmed);
            }
            if (Size != 0)
            {
                output.WriteRawTag(232, 3);
                output.WriteInt32(Size);
            }
            if (Retries != 0)
            {
                output.WriteRawTag(240, 3);
                output.WriteInt32(Retries);
            }
            if (Offset != 0)
            {
                output.WriteRawTag(248, 3);
                output.WriteInt32(Offset);
            }
            if (Title.Length != 0)
            {
                output.WriteRawTag(130, 4);
                output.WriteString(Title);
            }
            if (Subtitle.Length != 0)
            {
                output.WriteRawTag(138, 4);
                output.WriteString(Subtitle);
            }
            if (Summary.Length != 0)
            {
                output.WriteRawTag(146, 4);
                output.WriteString(Summary);
            }
            if (Path.Length != 0)
            {
                output.WriteRawTag(154, 4);
                output.WriteString(Path);
            }
            if (Identifier.Length != 0)
            {
                output.WriteRawTag(162, 4);
                output.WriteString(Identifier);
            }
            if (Code2.Length != 0)
            {
                output.WriteRawTag(170, 4);
                output.WriteString(Code2);
            }
            if (Created != 0L)
            {
                output.WriteRawTag(176, 4);
                output.WriteInt64(Created);
            }
            if (Started != 0L)
            {
                output.WriteRawTag(184, 4);
                output.WriteInt64(Started);
            }
            if (Finished != 0L)
            {
                output.WriteRawTag(192, 4);
                output.WriteInt64(Finished);
            }
            if (Expires != 0L)
            {
                output.WriteRawTag(200, 4);
                output.WriteInt64(Expires);
            }
            if (Modified != 0L)
            {
                output.WriteRawTag(208, 4);
                output.WriteInt64(Modified);
            }
            if (Timeout != 0L)
            {
                output.WriteRawTag(216, 4);
                output.WriteInt64(Timeout);
            }
            if (Deadline != 0L)
            {
                output.WriteRawTag(224, 4);
                output.WriteInt64(Deadline);
            }
            if (Elapsed != 0L)
            {
                output.WriteRawTag(232, 4);
                output.WriteInt64(Elapsed);
            }
            if (Duration != 0L)
            {
                output.WriteRawTag(240, 4);
                output.WriteInt64(Duration);
            }
            extras_.WriteTo(ref output, _repeated_extras_codec);
            items_.WriteTo(ref output, _repeated_items_codec);
            attachments_.WriteTo(ref output, _repeated_attachments_codec);
            tags_.WriteTo(ref output, _repeated_tags_codec);
            counts_.WriteTo(ref output, _repeated_counts_codec);
            parts_.WriteTo(ref output, _repeated_parts_codec);
            notes_.WriteTo(ref output, _repeated_notes_codec);
            aliases_.WriteTo(ref output, _repeated_aliases_codec);
            tokens_.WriteTo(ref output, _repeated_tokens_codec);
            comments_.WriteTo(ref output, _repeated_comments_codec);
            entries_.WriteTo(ref output, _repeated_entries_codec);
            revisions_.WriteTo(ref output, _repeated_revisions_codec);
            blocks_.WriteTo(ref output, _repeated_blocks_codec);
            badges_.WriteTo(ref output, _repeated_badges_codec);
            sections_.WriteTo(ref output, _repeated_sections_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (Kind != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Kind);
            }
            if (Role != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Role);
            }
            if (Status != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Status);
            }
            if (Scope != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Scope);
            }
            if (Level != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Level);
            }
            if (Source != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Source);
            }
            if (Target != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Target);
            }
            if (Origin != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Origin);
            }
            if (Tier != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Tier);
            }
            if (Format != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Format);
            }
            if (Route != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Route);
            }
            if (Layout != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Layout);
            }
            if (Region != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Region);
            }
            if (Zone != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Zone);
            }
            if (Channel != 0)
            {
                size += 1 + CodedOutputStream.ComputeEnumSize((int)Channel);
            }
            if (Lane != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Lane);
            }
            if (Group != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Group);
            }
            if (Category != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Category);
            }
            if (Rank != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Rank);
            }
            if (Owner != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Owner);
            }
            if (Editor != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Editor);
            }
            if (Reviewer != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Reviewer);
            }
            if (Approver != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Approver);
            }
            if (Severity != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Severity);
            }
            if (Variant != 0)
            {
                size += 2 + CodedOutputStream.ComputeEnumSize((int)Variant);
            }
            if (Enabled != false)
            {
                size += 2 + 1;
            }
            if (Visible != false)
            {
                size += 2 + 1;
            }
            if (Locked != false)
            {
                size += 2 + 1;
            }
            if (Active != false)
            {
                size += 2 + 1;
            }
            if (Hidden != false)
            {
                size += 2 + 1;
            }
            if (Muted != false)
            {
                size += 2 + 1;
            }
            if (Archived != false)
            {
                size += 2 + 1;
            }
            if (Shared != false)
            {
                size += 2 + 1;
            }
            if (Starred != false)
            {
                size += 2 + 1;
            }
            if (Deleted != false)
            {
                size += 2 + 1;
            }
            if (Draft != false)
            {
                size += 2 + 1;
            }
            if (IsPublic != false)
            {
                size += 2 + 1;
            }
            if (Verified != false)
            {
                size += 2 + 1;
            }
            if (Cached != false)
            {
                size += 2 + 1;
            }
            if (Expired != false)
            {
                size += 2 + 1;
            }
            if (Synced != false)
            {
                size += 2 + 1;
            }
            if (Paused != false)
            {
                size += 2 + 1;
            }
            if (Queued != false)
            {
                size += 2 + 1;
            }
            if (IsRequired != false)
            {
                size += 2 + 1;
            }
            if (IsLegacy != false)
            {
                size += 2 + 1;
            }
            if (IsRemote != false)
            {
                size += 2 + 1;
            }
            if (IsCompressed != false)
            {
                size += 2 + 1;
            }
            if (IsIndexed != false)
            {
                size += 2 + 1;
            }
            if (IsImported != false)
            {
                size += 2 + 1;
            }
            if (IsArchivedFlag != false)
            {
                size += 2 + 1;
            }
            if (IsTimed != false)
            {
                size += 2 + 1;
            }
            if (IsSilent != false)
            {
                size += 2 + 1;
            }
            if (IsDefault != false)
            {
                size += 2 + 1;
            }
            if (IsEditable != false)
            {
                size += 2 + 1;
            }
            if (IsReadOnly != false)
            {
                size += 2 + 1;
            }
            if (IsNotified != false)
            {
                size += 2 + 1;
            }
            if (IsExported != false)
            {
                size += 2 + 1;
            }
            if (IsStrict != false)
            {
                size += 2 + 1;
            }
            if (IsLocal != false)
            {
                size += 2 + 1;
            }
            if (IsConfirmed != false)
            {
                size += 2 + 1;
            }
            if (Size != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Size);
            }
            if (Retries != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Retries);
            }
            if (Offset != 0)
            {
                size += 2 + CodedOutputStream.ComputeInt32Size(Offset);
            }
            if (Title.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(Title);
            }
            if (Subtitle.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(Subtitle);
            }
            if (Summary.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(Summary);
            }
            if (Path.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(Path);
            }
            if (Identifier.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(Identifier);
            }
            if (Code2.Length != 0)
            {
                size += 2 + CodedOutputStream.ComputeStringSize(Code2);
            }
            if (Created != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Created);
            }
            if (Started != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Started);
            }
            if (Finished != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Finished);
            }
            if (Expires != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Expires);
            }
            if (Modified != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Modified);
            }
            if (Timeout != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Timeout);
            }
            if (Deadline != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Deadline);
            }
            if (Elapsed != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Elapsed);
            }
            if (Duration != 0L)
            {
                size += 2 + CodedOutputStream.ComputeInt64Size(Duration);
            }
            size += extras_.CalculateSize(_repeated_extras_codec);
            size += items_.CalculateSize(_repeated_items_codec);
            size += attachments_.CalculateSize(_repeated_attachments_codec);
            size += tags_.CalculateSize(_repeated_tags_codec);
            size += counts_.CalculateSize(_repeated_counts_codec);
            size += parts_.CalculateSize(_repeated_parts_codec);
            size += notes_.CalculateSize(_repeated_notes_codec);
            size += aliases_.CalculateSize(_repeated_aliases_codec);
            size += tokens_.CalculateSize(_repeated_tokens_codec);
            size += comments_.CalculateSize(_repeated_comments_codec);
            size += entries_.CalculateSize(_repeated_entries_codec);
            size += revisions_.CalculateSize(_repeated_revisions_codec);
            size += blocks_.CalculateSize(_repeated_blocks_codec);
            size += badges_.CalculateSize(_repeated_badges_codec);
            size += sections_.CalculateSize(_repeated_sections_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(ProtoRecord2 other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Kind != 0)
            {
                Kind = other.Kind;
            }
            if (other.Role != 0)
            {
                Role = other.Role;
            }
            if (other.Status != 0)
            {
                Status = other.Status;
            }
            if (other.Scope != 0)
            {
                Scope = other.Scope;
            }
            if (other.Level != 0)
            {
                Level = other.Level;
            }
            if (other.Source != 0)
            {
                Source = other.Source;
            }
            if (other.Target != 0)
            {
                Target = other.Target;
            }
            if (other.Origin != 0)
            {
                Origin = other.Origin;
            }
            if (other.Tier != 0)
            {
                Tier = other.Tier;
            }
            if (other.Format != 0)
            {
                Format = other.Format;
            }
            if (other.Route != 0)
            {
                Route = other.Route;
            }
            if (other.Layout != 0)
            {
                Layout = other.Layout;
            }
            if (other.Region != 0)
            {
                Region = other.Region;
            }
            if (other.Zone != 0)
            {
                Zone = other.Zone;
            }
            if (other.Channel != 0)
            {
                Channel = other.Channel;
            }
            if (other.Lane != 0)
            {
                Lane = other.Lane;
            }
            if (other.Group != 0)
            {
                Group = other.Group;
            }
            if (other.Category != 0)
            {
                Category = other.Category;
            }
            if (other.Rank != 0)
            {
                Rank = other.Rank;
            }
            if (other.Owner != 0)
            {
                Owner = other.Owner;
            }
            if (other.Editor != 0)
            {
                Editor = other.Editor;
            }
            if (other.Reviewer != 0)
            {
                Reviewer = other.Reviewer;
            }
            if (other.Approver != 0)
            {
                Approver = other.Approver;
            }
            if (other.Severity != 0)
            {
                Severity = other.Severity;
            }
            if (other.Variant != 0)
            {
                Variant = other.Variant;
            }
            if (other.Enabled != false)
            {
                Enabled = other.Enabled;
            }
            if (other.Visible != false)
            {
                Visible = other.Visible;
            }
            if (other.Locked != false)
            {
                Locked = other.Locked;
            }
            if (other.Active != false)
            {
                Active = other.Active;
            }
            if (other.Hidden != false)
            {
                Hidden = other.Hidden;
            }
            if (other.Muted != false)
            {
                Muted = other.Muted;
            }
            if (other.Archived != false)
            {
                Archived = other.Archived;
            }
            if (other.Shared != false)
            {
                Shared = other.Shared;
            }
            if (other.Starred != false)
            {
                Starred = other.Starred;
            }
            if (other.Deleted != false)
            {
                Deleted = other.Deleted;
            }
            if (other.Draft != false)
            {
                Draft = other.Draft;
            }
            if (other.IsPublic != false)
            {
                IsPublic = other.IsPublic;
            }
            if (other.Verified != false)
            {
                Verified = other.Verified;
            }
            if (other.Cached != false)
            {
                Cached = other.Cached;
            }
            if (other.Expired != false)
            {
                Expired = other.Expired;
            }
            if (other.Synced != false)
            {
                Synced = other.Synced;
            }
            if (other.Paused != false)
            {
                Paused = other.Paused;
            }
            if (other.Queued != false)
            {
                Queued = other.Queued;
            }
            if (other.IsRequired != false)
            {
                IsRequired = other.IsRequired;
            }
            if (other.IsLegacy != false)
            {
                IsLegacy = other.IsLegacy;
            }
            if (other.IsRemote != false)
            {
                IsRemote = other.IsRemote;
            }
            if (other.IsCompressed != false)
            {
                IsCompressed = other.IsCompressed;
            }
            if (other.IsIndexed != false)
            {
                IsIndexed = other.IsIndexed;
            }
            if (other.IsImported != false)
            {
                IsImported = other.IsImported;
            }
            if (other.IsArchivedFlag != false)
            {
                IsArchivedFlag = other.IsArchivedFlag;
            }
            if (other.IsTimed != false)
            {
                IsTimed = other.IsTimed;
            }
            if (other.IsSilent != false)
            {
                IsSilent = other.IsSilent;
            }
            if (other.IsDefault != false)
            {
                IsDefault = other.IsDefault;
            }
            if (other.IsEditable != false)
            {
                IsEditable = other.IsEditable;
            }
            if (other.IsReadOnly != false)
            {
                IsReadOnly = other.IsReadOnly;
            }
            if (other.IsNotified != false)
            {
                IsNotified = other.IsNotified;
            }
            if (other.IsExported != false)
            {
                IsExported = other.IsExported;
            }
            if (other.IsStrict != false)
            {
                IsStrict = other.IsStrict;
            }
            if (other.IsLocal != false)
            {
                IsLocal = other.IsLocal;
            }
            if (other.IsConfirmed != false)
            {
                IsConfirmed = other.IsConfirmed;
            }
            if (other.Size != 0)
            {
                Size = other.Size;
            }
            if (other.Retries != 0)
            {
                Retries = other.Retries;
            }
            if (other.Offset != 0)
            {
                Offset = other.Offset;
            }
            if (other.Title.Length != 0)
            {
                Title = other.Title;
            }
            if (other.Subtitle.Length != 0)
            {
                Subtitle = other.Subtitle;
            }
            if (other.Summary.Length != 0)
            {
                Summary = other.Summary;
            }
            if (other.Path.Length != 0)
            {
                Path = other.Path;
            }
            if (other.Identifier.Length != 0)
            {
                Identifier = other.Identifier;
            }
            if (other.Code2.Length != 0)
            {
                Code2 = other.Code2;
            }
            if (other.Created != 0L)
            {
                Created = other.Created;
            }
            if (other.Started != 0L)
            {
                Started = other.Started;
            }
            if (other.Finished != 0L)
            {
                Finished = other.Finished;
            }
            if (other.Expires != 0L)
            {
                Expires = other.Expires;
            }
            if (other.Modified != 0L)
            {
                Modified = other.Modified;
            }
            if (other.Timeout != 0L)
            {
                Timeout = other.Timeout;
            }
            if (other.Deadline != 0L)
            {
                Deadline = other.Deadline;
            }
            if (other.Elapsed != 0L)
            {
                Elapsed = other.Elapsed;
            }
            if (other.Duration != 0L)
            {
                Duration = other.Duration;
            }
            extras_.Add(other.extras_);
            items_.Add(other.items_);
            attachments_.Add(other.attachments_);
            tags_.Add(other.tags_);
            counts_.Add(other.counts_);
            parts_.Add(other.parts_);
            notes_.Add(other.notes_);
            aliases_.Add(other.aliases_);
            tokens_.Add(other.tokens_);
            comments_.Add(other.comments_);
            entries_.Add(other.entries_);
            revisions_.Add(other.revisions_);
            blocks_.Add(other.blocks_);
            badges_.Add(other.badges_);
            sections_.Add(other.sections_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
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
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                {
                    // Abort on any end group tag.
                    return;
                }
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        Kind = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 16:
                        Role = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 24:
                        Status = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 32:
                        Scope = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 40:
                        Level = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 48:
                        Source = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 56:
                        Target = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 64:
                        Origin = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 72:
                        Tier = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 80:
                        Format = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 88:
                        Route = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 96:
                        Layout = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 104:
                        Region = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 112:
                        Zone = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 120:
                        Channel = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 128:
                        Lane = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 136:
                        Group = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 144:
                        Category = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 152:
                        Rank = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 160:
                        Owner = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 168:
                        Editor = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 176:
                        Reviewer = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 184:
                        Approver = (LanguageIdentifier)input.ReadEnum();
                        break;
                    case 192:
                        Severity = (global::App.Messages.ScriptIdentifier)input.ReadEnum();
                        break;
                    case 200:
                        Variant = (DiscoverySource2)input.ReadEnum();
                        break;
                    case 208:
                        Enabled = input.ReadBool();
                        break;
                    case 216:
                        Visible = input.ReadBool();
                        break;
                    case 224:
                        Locked = input.ReadBool();
                        break;
                    case 232:
                        Active = input.ReadBool();
                        break;
                    case 240:
                        Hidden = input.ReadBool();
                        break;
                    case 248:
                        Muted = input.ReadBool();
                        break;
                    case 256:
                        Archived = input.ReadBool();
                        break;
                    case 264:
                        Shared = input.ReadBool();
                        break;
                    case 272:
                        Starred = input.ReadBool();
                        break;
                    case 280:
                        Deleted = input.ReadBool();
                        break;
                    case 288:
                        Draft = input.ReadBool();
                        break;
                    case 296:
                        IsPublic = input.ReadBool();
                        break;
                    case 304:
                        Verified = input.ReadBool();
                        break;
                    case 312:
                        Cached = input.ReadBool();
                        break;
                    case 320:
                        Expired = input.ReadBool();
                        break;
                    case 328:
                        Synced = input.ReadBool();
                        break;
                    case 336:
                        Paused = input.ReadBool();
                        break;
                    case 344:
                        Queued = input.ReadBool();
                        break;
                    case 352:
                        IsRequired = input.ReadBool();
                        break;
                    case 360:
                        IsLegacy = input.ReadBool();
                        break;
                    case 368:
                        IsRemote = input.ReadBool();
                        break;
                    case 376:
                        IsCompressed = input.ReadBool();
                        break;
                    case 384:
                        IsIndexed = input.ReadBool();
                        break;
                    case 392:
                        IsImported = input.ReadBool();
                        break;
                    case 400:
                        IsArchivedFlag = input.ReadBool();
                        break;
                    case 408:
                        IsTimed = input.ReadBool();
                        break;
                    case 416:
                        IsSilent = input.ReadBool();
                        break;
                    case 424:
                        IsDefault = input.ReadBool();
                        break;
                    case 432:
                        IsEditable = input.ReadBool();
                        break;
                    case 440:
                        IsReadOnly = input.ReadBool();
                        break;
                    case 448:
                        IsNotified = input.ReadBool();
                        break;
                    case 456:
                        IsExported = input.ReadBool();
                        break;
                    case 464:
                        IsStrict = input.ReadBool();
                        break;
                    case 472:
                        IsLocal = input.ReadBool();
                        break;
                    case 480:
                        IsConfirmed = input.ReadBool();
                        break;
                    case 488:
                        Size = input.ReadInt32();
                        break;
                    case 496:
                        Retries = input.ReadInt32();
                        break;
                    case 504:
                        Offset = input.ReadInt32();
                        break;
                    case 514:
                        Title = input.ReadString();
                        break;
                    case 522:
                        Subtitle = input.ReadString();
                        break;
                    case 530:
                        Summary = input.ReadString();
                        break;
                    case 538:
                        Path = input.ReadString();
                        break;
                    case 546:
                        Identifier = input.ReadString();
                        break;
                    case 554:
                        Code2 = input.ReadString();
                        break;
                    case 560:
                        Created = input.ReadInt64();
                        break;
                    case 568:
                        Started = input.ReadInt64();
                        break;
                    case 576:
                        Finished = input.ReadInt64();
                        break;
                    case 584:
                        Expires = input.ReadInt64();
                        break;
                    case 592:
                        Modified = input.ReadInt64();
                        break;
                    case 600:
                        Timeout = input.ReadInt64();
                        break;
                    case 608:
                        Deadline = input.ReadInt64();
                        break;
                    case 616:
                        Elapsed = input.ReadInt64();
                        break;
                    case 624:
                        Duration = input.ReadInt64();
                        break;
                    case 632:
                    case 634:
                        extras_.AddEntriesFrom(ref input, _repeated_extras_codec);
                        break;
                    case 642:
                        items_.AddEntriesFrom(ref input, _repeated_items_codec);
                        break;
                    case 648:
                    case 650:
                        attachments_.AddEntriesFrom(ref input, _repeated_attachments_codec);
                        break;
                    case 656:
                    case 658:
                        tags_.AddEntriesFrom(ref input, _repeated_tags_codec);
                        break;
                    case 664:
                    case 666:
                        counts_.AddEntriesFrom(ref input, _repeated_counts_codec);
                        break;
                    case 672:
                    case 674:
                        parts_.AddEntriesFrom(ref input, _repeated_parts_codec);
                        break;
                    case 680:
                    case 682:
                        notes_.AddEntriesFrom(ref input, _repeated_notes_codec);
                        break;
                    case 690:
                        aliases_.AddEntriesFrom(ref input, _repeated_aliases_codec);
                        break;
                    case 698:
                        tokens_.AddEntriesFrom(ref input, _repeated_tokens_codec);
                        break;
                    case 706:
                        comments_.AddEntriesFrom(ref input, _repeated_comments_codec);
                        break;
                    case 712:
                    case 714:
                        entries_.AddEntriesFrom(ref input, _repeated_entries_codec);
                        break;
                    case 720:
                    case 722:
                        revisions_.AddEntriesFrom(ref input, _repeated_revisions_codec);
                        break;
                    case 730:
                        blocks_.AddEntriesFrom(ref input, _repeated_blocks_codec);
                        break;
                    case 736:
                    case 738:
                        badges_.AddEntriesFrom(ref input, _repeated_badges_codec);
                        break;
                    case 746:
                        sections_.AddEntriesFrom(ref input, _repeated_sections_codec);
                        break;
                }
            }
        }
    }
}
